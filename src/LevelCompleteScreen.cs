using UnityEngine;

public class LevelCompleteScreen : UI.Screen
{	
	/* Public Methods */
	public void ResetGame()
	{
		// Always leads back to the start screen, as the game-over screen does.
		GameScreenManager.ReplaceScreen(GameScreenManager.ScreenID.START_SCREEN);
	}
}
