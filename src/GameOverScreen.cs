/*
 * Sends the player back to the start screen, replacing the current screen.
 */
using UnityEngine;

public class GameOverScreen : UI.Screen
{   
	/* Public Methods */
	public void ResetGame()
	{
		UI.ScreenManager.Instance.ReplaceScreen(ScreenID.START_SCREEN);
	}
}
