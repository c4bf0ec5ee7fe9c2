/*
 * In-game HUD screen. On start it hides the level-complete and fade overlays, shows the current
 * and next level numbers, and subscribes to gameplay events that reveal those overlays. Each frame
 * it slides the completion marker across its parent's width according to the car's progress.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UILabel = UnityEngine.UI.Text;
using DradaVia.Utils;
using UI;

public class GameScreen : UI.Screen
{
	/// <summary>
	/// The completion marker - tells us how far along we are on the level.
	/// </summary>
	[SerializeField]
	private Transform m_completionMarker;

	/// <summary>
	/// The current level number.
	/// </summary>
	[SerializeField]
	private UILabel m_thisLevelNumber;

	/// <summary>
	/// The next level number.
	/// </summary>
	[SerializeField]
	private UILabel m_nextLevelNumber;
	
	/// <summary>
	/// The level complete sequence.
	/// </summary>
	[SerializeField]
	private GameObject m_levelCompleteSequence;

	/// <summary>
	/// The full screen fade.
	/// </summary>
	[SerializeField]
	private GameObject m_fullScreenFade;

	/* Unity Callbacks */
	private void Start()
	{
		m_levelCompleteSequence.SetActive( false);
		m_fullScreenFade.SetActive( false);

		// These subscriptions are removed in OnDestroy, so the static events do not keep calling a
		// destroyed screen.
		GameplayEvents.LevelComplete += PlayLevelCompleteSequence;
		GameplayEvents.RestartedGame += PlayFullScreenFade;

		int currentLevelNumber = MonoSingleton<GameManager>.Instance.CurrentLevelNumber();
		// Level numbers are zero-based internally, so index 0 shows "1" here and "2" as the next
		// level.
		m_thisLevelNumber.text = ( currentLevelNumber + 1).ToString();
		m_nextLevelNumber.text = ( currentLevelNumber + 2).ToString();
	}

	private void OnDestroy()
	{
		GameplayEvents.LevelComplete -= PlayLevelCompleteSequence;
		GameplayEvents.RestartedGame -= PlayFullScreenFade;
	}

	private void Update()
	{
		float completion = 0.0f;
		// With no GameController, completion stays 0 and the marker sits at the left edge.
		if ( MonoSingleton<GameController>.Instance != null)
		{
			completion = MonoSingleton<GameController>.Instance.CarProgress();
			completion = Mathf.Clamp01( completion);
		}

		RectTransform markerParentTransform = ( RectTransform)m_completionMarker.parent;
		float width = markerParentTransform.rect.width;

		Vector3 markerPosition = m_completionMarker.transform.localPosition;
		// For example, a parent width of 400 and a completion of 0.25 give x = -200 + 400 * 0.25 =
		// -100.
		markerPosition.x = Utils.Lerp( -width / 2.0f, width / 2.0f, completion);
		m_completionMarker.transform.localPosition = markerPosition;
	}

	private void PlayLevelCompleteSequence()
	{
		m_levelCompleteSequence.SetActive( true);
	}

	private void PlayFullScreenFade()
	{
		StartCoroutine( PlayFullScreenFadeCoroutine());
	}

	private IEnumerator PlayFullScreenFadeCoroutine()
	{
		m_fullScreenFade.SetActive( true);
		// The fade overlay stays visible for two seconds of scaled game time and is then hidden.
		yield return new WaitForSeconds( 2.0f);

		m_fullScreenFade.SetActive( false);		
	}

}
