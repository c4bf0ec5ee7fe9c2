/*
 * Title screen that shows the one-based current level. When StartGame is triggered, it plays a
 * click sound, raises the game-started event, and swaps to the gameplay screen.
 */
using UnityEngine;
using PrilaLia;
using UILabel = UnityEngine.UI.Text;
using DradaVia.Utils;

public class StartScreen : UI.Screen
{
	/// <summary>
	/// The current level number.
	/// </summary>
	[SerializeField]
	private UILabel m_levelNumber;

	/* Unity Callbacks */
	private void Start()
	{
		int currentLevelNumber = MonoSingleton<GameManager>.Instance.CurrentLevelNumber();
		m_levelNumber.text = ( currentLevelNumber + 1).ToString();
	}

	/* Public Methods */
	public void StartGame()
	{
		SimpleSoundManager.PlayEffect(SoundList.Instance.SelectButton, 0.0f);

		GameplayEvents.SendGameStartedEvent();

		UI.ScreenManager.Instance.ReplaceScreen(ScreenID.GAMEPLAY_SCREEN);
	}
}
