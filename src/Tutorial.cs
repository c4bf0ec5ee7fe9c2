using UnityEngine;

public class Tutorial : MonoBehaviour {

	/// <summary>
	/// Prompts switched on by gameplay events; ClearAll hides all three.
	/// </summary>
	[SerializeField] private GameObject m_touchToTurn;
	[SerializeField] private GameObject m_keepHolding;
	[SerializeField] private GameObject m_releaseNow;

	// Use this for initialization
	void Start()
	{
		// Handlers are added here and removed in OnDestroy, so the static events never call into a
		// destroyed tutorial.
		GameplayEvents.TutorialShowTouchToTurn += ShowTouchToTurn;
		GameplayEvents.TutorialKeepHolding += ShowKeepHolding;
		GameplayEvents.TutorialReleaseNow += ShowReleaseNow;
		GameplayEvents.TutorialClearAll += ClearAll;
	}

	private void OnDestroy()
	{
		GameplayEvents.TutorialShowTouchToTurn -= ShowTouchToTurn;
		GameplayEvents.TutorialKeepHolding -= ShowKeepHolding;
		GameplayEvents.TutorialReleaseNow -= ShowReleaseNow;
		GameplayEvents.TutorialClearAll -= ClearAll;
	}

	private void ShowTouchToTurn()
	{
		m_touchToTurn.SetActive(true);
	}

	private void ShowReleaseNow()
	{
		m_releaseNow.SetActive(true);
	}

	private void ShowKeepHolding()
	{
		m_keepHolding.SetActive(true);
	}

	private void ClearAll()
	{
		m_touchToTurn.SetActive(false);
		m_releaseNow.SetActive(false);
		m_keepHolding.SetActive(false);
	}
}
