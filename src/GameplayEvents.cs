/*
 * Static gameplay events, each paired with a Send method. Calling a Send method runs every handler
 * subscribed to that event at once, in the order the handlers were added, and does nothing when
 * none are subscribed. Because the events are static, handlers stay attached across scenes and
 * instances until they are removed.
 */
using UnityEngine;
public class GameplayEvents : MonoBehaviour {

	#region Delegates
	public delegate void IntDelegate(int integer);
	public delegate void FloatDelegate(float floatValue);
	public delegate void LongDelegate(long longInteger);
	public delegate void BasicDelegate();
	#endregion

	public static event BasicDelegate TutorialShowTouchToTurn;

    public static void SendTutorialShowTouchToTurnEvent()
    {
        // The null check is needed because invoking an event with no subscribers throws a
        // NullReferenceException; each Send method below repeats it.
        if (TutorialShowTouchToTurn != null)
        {
            TutorialShowTouchToTurn();
        }
    }

	public static event BasicDelegate TutorialKeepHolding;
    public static void SendTutorialKeepHoldingEvent()
    {
        if (TutorialKeepHolding != null)
        {
            TutorialKeepHolding();
        }
    }
    
	public static event BasicDelegate TutorialReleaseNow;
    public static void SendTutorialReleaseNowEvent()
    {
        if (TutorialReleaseNow != null)
        {
            TutorialReleaseNow();
        }
    }

	public static event BasicDelegate TutorialClearAll;

    public static void SendTutorialClearAllEvent()
    {
        if (TutorialClearAll != null)
        {
            TutorialClearAll();
        }
    }

	public static event BasicDelegate LevelComplete;

    public static void SendLevelCompleteEvent()
    {
        if (LevelComplete != null)
        {
            LevelComplete();
        }
    }

	public static event BasicDelegate GameOver;

    public static void SendGameOverEvent()
    {
        if (GameOver != null)
        {
            GameOver();
        }
    }

	public static event BasicDelegate RestartedGame;

    public static void SendRestartGameEvent()
    {
        if (RestartedGame != null)
        {
            RestartedGame();
        }
    }

	public static event BasicDelegate GameStarted;

    public static void SendGameStartedEvent()
    {
        if (GameStarted != null)
        {
            GameStarted();
        }
    }
}
