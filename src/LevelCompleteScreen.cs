/*
 * Sends the player back to the start screen in place of this one.
 */
using UnityEngine;

public class LevelCompleteScreen : UI.Screen
{	
	/* Public Methods */
	public void ResetGame()
	{
		UI.ScreenManager.Instance.ReplaceScreen(ScreenID.START_SCREEN);
	}
}
