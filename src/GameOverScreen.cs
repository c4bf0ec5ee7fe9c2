using UnityEngine;

public class GameOverScreen : UI.Screen
{   
	/* Public Methods */
	public void ResetGame()
	{
		// Goes back to the start screen rather than straight into play.
		GameScreenManager.ReplaceScreen(GameScreenManager.ScreenID.START_SCREEN);
	}
}
