/*
 * Runs each level's race loop around the game-started event. A start plays a camera swoop and
 * countdown before the car drives. The finish plays a celebration, then shows a level-up screen or
 * rebuilds the track and returns to the start screen. A crash schedules a restart that raises the
 * start event again with m_carRespawned set, so the countdown is skipped. Spawned objects such as
 * fireworks are kept in m_levelObjects and destroyed before the track is regenerated.
 */
using System.Collections;
using System.Collections.Generic;
using Facebook.Unity;
using DradaVia.Utils;
using PrilaLia;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class GameController : MonoSingleton<GameController>
{
	[SerializeField] private Car m_car;
	
	[SerializeField] private GameObject m_321_go;
	[SerializeField] private Animator m_perfectSequence;
	[SerializeField] private Text m_perfectText;
	
	[SerializeField] private Animator m_cameraAnimator;
	
	[SerializeField] private GameObject m_fireworksPrefab;
	
	[SerializeField] private LevelUpScreen m_levelUpScreen;
	
	private int m_perfectCount;
	
	/// <summary>
	/// Set by the crash coroutine so the next start skips the swoop and countdown, and cleared on
	/// returning to the start screen.
	/// </summary>
	private bool m_carRespawned;
	
	/// <summary>
	/// Created in Start, so AddLevelObject needs Start to have run first.
	/// </summary>
	private List<GameObject> m_levelObjects;

	public static string CAR_ANIM_DRIVE_IDLE = "T-PoseALT";
	public static string CAR_ANIM_GRAB_LEFT = "T_Pose";
	public static string CAR_ANIM_GRAB_RIGHT = "T_Pose";
	public static string CAR_ANIM_CELEBRATE = "Winanim";
	public static string CAR_ANIM_IDLE_TO_DRIVE = "Idletodrivetransition";
	public static string CAR_ANIM_IDLE_TO_DRIVE_ALT = "IdletodrivetransitionALT";

	public static bool USE_QUADRATIC_INTERPOLATION_FOR_CURVES = true;
	public static bool USE_QUADRATIC_INTERPOLATION_FOR_STRAIGHTS;

	protected override void Init()
	{
		GameplayEvents.GameStarted += StartSequence;
	}

	protected override void OnDestroy()
	{
		// Paired with the subscription in Init so the event no longer calls into a destroyed
		// controller.
		GameplayEvents.GameStarted -= StartSequence;
	}

	protected override void Start()
	{
		m_levelObjects = new List<GameObject>();

		MonoSingleton<TrackGenerator>.Instance.GenerateTrack();

		SetCurrentCarLivery();
	}

	protected override void Update()
	{
	}

	private void SetCurrentCarLivery()
	{
		MonoSingleton<LiveryManager>.Instance.SetCarLivery(MonoSingleton<LiveryManager>.Instance.GetCurrentLiveryIndex(), m_car);

	}
	
	private void StartSequence()
	{
		CameraController.Instance.ResetCamera();

		StartCoroutine(StartSequenceCoroutine());
	}

	private IEnumerator StartSequenceCoroutine()
	{
		// A fresh start drives 2.6 s after the event (1.0 s pre-race, then 1.6 s of banner), and a
		// respawn drives after only 1.0 s.
		if (!m_carRespawned)
		{
			m_cameraAnimator.Play("swoop out", -1, 0f);

			m_car.StartPreRaceSequence();

			yield return new WaitForSeconds(1.0f);
		
			m_321_go.SetActive(true);
			yield return new WaitForSeconds(1.6f);
			
		}
		else
		{
			yield return new WaitForSeconds(1.0f);
		}
		
		m_car.StartDriving();

		yield return new WaitForSeconds(0.3f);
		
		// Hides the banner 0.3 s after driving begins, e.g. 2.9 s after a fresh start.
		m_321_go.SetActive(false);
	}

	public void FinishedSequence()
	{
		// Incremented before the coroutine runs, so the analytics call and level-up check later
		// see the new level number.
		MonoSingleton<GameManager>.Instance.IncrementCurrentLevelNumber();
		
		SimpleSoundManager.PlayEffect(SoundList.Instance.CrossFinishLine);
		StartCoroutine(FinishedSequenceCoroutine());
	}

	/// <summary>
	/// Timeline: fireworks at 0 s, swoop in at 0.01 s, celebrate at 0.21 s, level-complete event at
	/// 1.01 s, and the next screen at 5.01 s.
	/// </summary>
	private IEnumerator FinishedSequenceCoroutine()
	{
		AddFireworks();
		yield return new WaitForSeconds(0.01f);
		m_cameraAnimator.Play("swoop in", -1, 0f);
	

		yield return new WaitForSeconds(0.2f);
		
		m_car.PlayAnim(CAR_ANIM_CELEBRATE);
		
		yield return new WaitForSeconds(0.8f);
		
		GameplayEvents.SendLevelCompleteEvent();

		yield return new WaitForSeconds(4.0f);
		
		LogLevelCompleteAnalyticEvent(MonoSingleton<GameManager>.Instance.CurrentLevelNumber());
		
		// A level-up is shown only when the new level qualifies and a further livery remains.
		if (MonoSingleton<GameManager>.Instance.IsALevelUpLevel(MonoSingleton<GameManager>.Instance.CurrentLevelNumber())
		    && !MonoSingleton<LiveryManager>.Instance.IsAtFinalLivery())
		{
			
			// ReturnToStartScreen later applies this new livery through SetCurrentCarLivery.
			MonoSingleton<LiveryManager>.Instance.IncrementLivery();

			ShowLevelUpScreen();
		}
		else
		{
			ReturnToStartScreen();
		}
	}

	public void LogLevelCompleteAnalyticEvent(int levelNumber)
	{
		var parameters = new Dictionary<string, object>();
		parameters["LevelNumber"] = levelNumber;
		FB.LogAppEvent("LevelComplete", parameters: parameters);
	}

	private void ShowLevelUpScreen()
	{
		var newLevelUpScreen = Instantiate(m_levelUpScreen, MonoSingleton<GameManager>.Instance.GetCanvas().transform);
		// The screen is given ReturnToStartScreen as its callback, so the reset waits until it is
		// done.
		newLevelUpScreen.Init(ReturnToStartScreen);
	}

	private void ReturnToStartScreen()
	{
	
		SetCurrentCarLivery();
		
		UI.ScreenManager.Instance.ReplaceScreen(ScreenID.START_SCREEN);
		
		m_cameraAnimator.Play("pre-race", -1, 0f);

		m_carRespawned = false;
		
		// Destroys the finished level's objects, such as its fireworks, before the new track is
		// built.
		DeleteAllLevelObjects();

		MonoSingleton<TrackGenerator>.Instance.GenerateTrack();
		
		m_car.ResetCar();
		
		m_car.RestartIdleAnimations();
		
		CameraController.Instance.ResetCamera();
	}

	private void AddFireworks()
	{
		var position = MonoSingleton<TrackGenerator>.Instance.FireworkPosition() ;
		var fireworksGO = Instantiate(m_fireworksPrefab, position, Quaternion.identity) ;

		AddLevelObject(fireworksGO);
	}

	public void PlayPerfectSequence()
	{
		// The first call shows "PERFECT" and the third consecutive call shows "PERFECT x3".
		m_perfectCount++;

		string perfectString = "PERFECT";
		
		if (m_perfectCount > 1)
		{
			perfectString += " x" + m_perfectCount;
		}

		m_perfectText.text = perfectString;
		m_perfectSequence.gameObject.SetActive(true);

		// Restarting at time 0 replays the animation even when it is already playing.
		m_perfectSequence.Play("perfect2", -1, 0f);
	}

	public void ClearPerfectCount()
	{
		m_perfectCount = 0;
	}

	public void CarCrashedSequence()
	{
		StartCoroutine(CarCrashedSequenceCoroutine());
	}

	private IEnumerator CarCrashedSequenceCoroutine()
	{
		// The two waits add up to one second, and the restart event goes out before the car is
		// reset.
		yield return new WaitForSeconds(0.88f);
		
		GameplayEvents.SendRestartGameEvent();
		
		yield return new WaitForSeconds(0.12f);

		SimpleSoundManager.PlayEffect(SoundList.Instance.Respawned);

		m_car.ResetCar();

		// Set before the start event, which leads to StartSequence, whose coroutine reads it.
		m_carRespawned = true;
		
		GameplayEvents.SendGameStartedEvent();
	}

	public float CarProgress()
	{
		float carDistance = m_car.DistanceTravelled();

		// The fraction of track covered, e.g. 50 of 200 gives 0.25.
		float progress = carDistance / MonoSingleton<TrackGenerator>.Instance.TrackLength;

		return progress;
	}

	public void AddLevelObject(GameObject gameObject)
	{
		m_levelObjects.Add(gameObject);
	}

	private void DeleteAllLevelObjects()
	{
		foreach (var levelObject in m_levelObjects)
		{
			Destroy(levelObject);
		}
		
		// Clearing keeps the destroyed references from being destroyed again on the next reset.
		m_levelObjects.Clear();
	}
}
