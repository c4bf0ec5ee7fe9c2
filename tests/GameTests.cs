/*
 * Drives the whole game through the SceneTest base, which loads the scene at saved level 0 before
 * every fact and advances it with Wait and Touch. Each fact presses buttons or holds the mouse at
 * set times, then checks the screens, the car's position, scene objects and the console lines that
 * record sounds and analytics events. The timings come from design 1 and the countdown: after
 * PressPlayAndCountDown the car drives along +Z at about 12 m/s, so 1.65 s brings it to the first
 * curve at z = 20. FIRST_POLE is compared with Flat, so height never counts.
 */
using System.Linq;
using DradaVia.Utils;
using UI;
using UnityEngine;
using Xunit;

/// <summary>
/// One test a job, run through the example's scene from the game's start.
/// </summary>
public class GameTests : SceneTest
{
    /// <summary>
    /// Design 1's first curve turns right round a pole 10 / (π/2) m to the right of z = 20.
    /// </summary>
    private static readonly Vector3 FIRST_POLE = new Vector3(20.0f / Mathf.PI, 0.0f, 20.0f);

    [Fact]
    public void OpeningShowsTheStartScreenAtLevelOne()
    {
        Assert.IsType<StartScreen>(Scene.TopScreen());
        // The start screen holds a single Text, and saved level 0 shows as "1".
        Assert.Equal("1", Scene.TopScreen().GetComponentsInChildren<UnityEngine.UI.Text>().Single().text);
    }

    [Fact]
    public void PlaySwapsInTheGameplayScreenAndDrivesAfterTheCountdown()
    {
        ((StartScreen)Scene.TopScreen()).StartGame();
        // The screen swap only takes effect on the next frame.
        Wait(GameScene.FRAME_TIME);
        Assert.IsType<GameScreen>(Scene.TopScreen());
        // Only one screen is left under the canvas, so the start screen was replaced rather than
        // covered.
        Assert.Single(Canvas<UI.Screen>());
        Assert.Equal(new[] { "1", "2" }, Scene.TopScreen().GetComponentsInChildren<UnityEngine.UI.Text>().Select(t => t.text));

        // 1.1 s into the countdown the countdown object is showing; 2.4 s in, the car still has
        // not left z = 0.
        Wait(1.1f);
        Assert.True(Scene.Countdown.activeSelf);
        Wait(1.3f);
        Assert.Equal(0.0f, CarPosition.z);

        Wait(0.5f);
        float z = CarPosition.z;
        Wait(0.5f);
        // At 12 m/s, half a second covers 6 m; the check allows one decimal place.
        Assert.Equal(6.0f, CarPosition.z - z, 1);
        Assert.False(Scene.Countdown.activeSelf);
    }

    [Fact]
    public void EachLevelBuildsTheDesignItsOrderPicks()
    {
        // Level 0 plays design 1; past the 40 ordered levels, play cycles through the last 20.
        var designs = TrackDesigns.InitTrackDesigns();
        // Level 60 picks the same design as level 40, which shows the cycle repeating every 20
        // levels.
        foreach ((int level, int design) in new[] { (0, 1), (40, 28), (59, 40), (60, 28) })
        {
            Load(level, 1);
            var sections = designs[design - 1].trackData;
            // The reported length leaves out the last section; for design 1 that gives the 70 m
            // used by the marker test.
            Assert.Equal(sections.Sum(s => s.length) - sections.Last().length, MonoSingleton<TrackGenerator>.Instance.TrackLength, 3);
            TrackSection[] meshes = Object.FindObjectsOfType<TrackSection>();
            // Each section has its own mesh, plus one more.
            Assert.Equal(sections.Count + 1, meshes.Length);
            // A pole is placed only where a section's curvature is non-zero.
            Assert.Equal(sections.Count(s => s.curvature != 0.0f), Object.FindObjectsOfType<Pole>().Length);
        }

        Load(0, 1);
        TrackSection[] track = Object.FindObjectsOfType<TrackSection>();
        // With saved livery 1, every track mesh except the last uses Track1, and the last uses
        // EndSection.
        Assert.All(track.Take(track.Length - 1), t => Assert.Equal("Track1", t.GetComponent<MeshRenderer>().material.name));
        Assert.Equal("EndSection", track.Last().GetComponent<MeshRenderer>().material.name);
        Assert.Equal(2, Object.FindObjectsOfType<MeshRenderer>().Count(r => r.name == "Flag"));
        Assert.All(Object.FindObjectsOfType<Pole>(), p => Assert.Equal(4.0f, p.transform.localScale.y));
        // The first pole stands on FIRST_POLE when viewed from above.
        Assert.Equal(0.0f, Flat(FIRST_POLE, Object.FindObjectsOfType<Pole>()[0].transform.position), 3);
    }

    [Fact]
    public void HoldingSwingsRoundThePoleAndLettingGoGoesStraight()
    {
        PressPlayAndCountDown();
        // At 1.5 s the car is about 18 m in, still short of the curve, so the grab starts from
        // further out than the curve's radius.
        Wait(1.5f);
        Touch(true);
        float grabDistance = Flat(CarPosition, FIRST_POLE);
        Wait(0.4f);
        // While the touch is held, the car keeps the distance it had from the pole when it
        // grabbed.
        Assert.Equal(grabDistance, Flat(CarPosition, FIRST_POLE), 2);
        Assert.True(CarPosition.x > 0.3f);
        Transform rightHand = GameScene.Find(Scene.Car, "RightHand").transform;
        Assert.True(Flat(rightHand.position, FIRST_POLE) < 1.0f);
        // The grab sets the driver's animator to the right-hand grab state.
        Assert.Equal(GameController.CAR_ANIM_GRAB_RIGHT, GameScene.Find(Scene.Car, "Driver").GetComponent<Animator>().currentStateName);
        // The hand hit the pole 0.2 s after the grab and set it wobbling.
        Transform pole = Object.FindObjectsOfType<Pole>()[0].transform;
        Assert.True(pole.eulerAngles.magnitude > 1.0f);

        // Three points taken 0.2 s apart after the release lie on one line, so their cross product
        // is zero: the car is going straight.
        Touch(false);
        Vector3 a = CarPosition;
        Wait(0.2f);
        Vector3 b = CarPosition;
        Wait(0.2f);
        Assert.Equal(0.0f, Vector3.Cross((b - a).normalized, (CarPosition - b).normalized).magnitude, 3);
        Assert.True(Flat(CarPosition, FIRST_POLE) > grabDistance);
        // The pole's wobble has died away by this point.
        Assert.Equal(Vector3.zero, pole.eulerAngles);
    }

    [Fact]
    public void WellTimedReleasesBuildAStreakAndAPoorOneClearsIt()
    {
        PressPlayAndCountDown();
        DriveLevelOneWell();
        // Two well-timed releases in a row show a streak of two.
        Assert.Equal("PERFECT x2", Scene.PerfectText.text);

        Load(0, 0);
        PressPlayAndCountDown();
        // 1.65 s × 12 m/s ≈ 19.8 m, the start of the curve; 0.83 s × 12 m/s ≈ 10 m, the curve's
        // length.
        Wait(1.65f);
        Touch(true);
        Wait(0.83f);
        Touch(false);
        Wait(1.65f);
        // Let go early on the second curve, then grab the same pole again to finish the turn.
        Touch(true);
        // The 0.3 s hold is a poor release and clears the streak, so the release that finishes the
        // turn starts a new streak.
        Wait(0.3f);
        Touch(false);
        Touch(true);
        Wait(0.6f);
        Touch(false);
        Assert.Equal("PERFECT", Scene.PerfectText.text);
    }

    [Fact]
    public void AMissedCurveCrashesAndRespawnsOnTheStartLine()
    {
        PressPlayAndCountDown();
        // With no input the car runs off at the first curve and crashes.
        Wait(2.5f);
        Assert.Contains("sound: Crashed", ConsoleText);
        Vector3 crashedAt = CarPosition;
        Wait(0.9f);
        // 0.9 s after the crash a fade is showing and the car is already back at the origin.
        Assert.NotNull(Find("Fade"));
        Assert.Equal(0.0f, CarPosition.magnitude);
        Wait(0.6f);
        Assert.Equal(0.0f, CarPosition.magnitude);
        // The respawn holds the car for a moment without showing the countdown, then it drives on.
        Assert.False(Scene.Countdown.activeSelf);
        Wait(0.5f);
        Assert.True(CarPosition.z > 1.0f);
        Assert.True(crashedAt.z > 20.0f);
    }

    [Fact]
    public void TheProgressMarkerMovesAcrossTheBar()
    {
        PressPlayAndCountDown();
        // The marker begins at the left end of a bar that runs from -200 to 200.
        Assert.Equal(-200.0f, Find("Marker").transform.localPosition.x);
        Wait(1.0f);
        // 12 m of the 70 m track on a 400 wide bar.
        Assert.Equal(-200.0f + 400.0f * CarPosition.z / 70.0f, Find("Marker").transform.localPosition.x, 0);
        // 12 / 70 × 400 ≈ 68.6, so the marker sits near -131.4.
        Assert.True(Find("Marker").transform.localPosition.x > -140.0f);
    }

    [Fact]
    public void CrossingIntoTheLastSectionCompletesTheLevel()
    {
        PressPlayAndCountDown();
        DriveLevelOneWell();
        // Two seconds after the second curve, the car has crossed into the last section.
        Wait(2.0f);
        Assert.Equal(1, MonoSingleton<GameManager>.Instance.CurrentLevelNumber());
        Assert.NotNull(Find("LevelComplete"));
        Assert.Contains("sound: CrossFinishLine", ConsoleText);
        // The analytics event is sent only once the completion sequence ends, 4 s later.
        Assert.DoesNotContain("FB event", ConsoleText);

        Wait(4.0f);
        Assert.Contains("FB event: LevelComplete LevelNumber=1", ConsoleText);
        Assert.IsType<StartScreen>(Scene.TopScreen());
        Assert.Equal("2", Scene.TopScreen().GetComponentsInChildren<UnityEngine.UI.Text>().Single().text);
        // Design 2 is 50 m before its finish.
        Assert.Equal(50.0f, MonoSingleton<TrackGenerator>.Instance.TrackLength);
        Assert.Equal(Vector3.zero, CarPosition);
    }

    [Fact]
    public void ALevelUpLevelUnlocksTheNextLiveryUntilTheLast()
    {
        // From saved level 1 the next number is 2, one of the level-up entries listed in
        // RulesTests.
        Load(1, 0);
        PressPlayAndCountDown();
        // Calling the finish directly skips driving the track.
        MonoSingleton<GameController>.Instance.FinishedSequence();
        Wait(5.1f);
        Assert.Equal(1, MonoSingleton<LiveryManager>.Instance.GetCurrentLiveryIndex());
        Assert.Equal("Blue", Scene.LevelUpScreen().GetComponentsInChildren<UnityEngine.UI.Text>().Single().text);
        Assert.Contains("sound: UnlockedNewDriver", ConsoleText);
        // The level-up screen is open while GameScreen is still TopScreen.
        Assert.IsType<GameScreen>(Scene.TopScreen());

        Scene.LevelUpScreen().OnContinuePressed();
        Wait(GameScene.FRAME_TIME);
        Assert.Null(Scene.LevelUpScreen());
        Assert.IsType<StartScreen>(Scene.TopScreen());
        // Only the second livery object is active, matching livery index 1.
        Assert.Equal(new[] { false, true, false }, Scene.Liveries.Select(l => l.activeSelf));
        Assert.Equal("Car1", Scene.CarBody.GetComponent<MeshRenderer>().material.name);

        // Saved livery 2 is already the last, so a level-up level unlocks nothing and no level-up
        // screen opens.
        Load(3, 2);
        PressPlayAndCountDown();
        MonoSingleton<GameController>.Instance.FinishedSequence();
        Wait(5.1f);
        Assert.Null(Scene.LevelUpScreen());
        Assert.IsType<StartScreen>(Scene.TopScreen());
        Assert.Equal(2, MonoSingleton<LiveryManager>.Instance.GetCurrentLiveryIndex());
    }

    [Fact]
    public void TheTutorialPromptsShowAndClearInOrderRoundACurve()
    {
        // A reload destroys the first scene's tutorial, which must no longer answer the events.
        Load(0, 0);
        PressPlayAndCountDown();
        Wait(1.0f);
        // At 1.0 s the car is far from the curve and no prompt shows.
        Assert.Equal(new string[0], Prompts());
        Wait(0.65f);
        // At 1.65 s the car reaches the curve and the first prompt appears.
        Assert.Equal(new[] { "TouchToTurn" }, Prompts());
        Touch(true);
        Assert.Equal(new[] { "KeepHolding" }, Prompts());
        Wait(0.7f);
        Assert.Equal(new[] { "KeepHolding" }, Prompts());
        Wait(0.13f);
        // After about 0.83 s of holding, the same span as a perfect turn, the prompt switches to
        // ReleaseNow.
        Assert.Equal(new[] { "ReleaseNow" }, Prompts());
        Touch(false);
        Assert.Equal(new string[0], Prompts());
    }

    [Fact]
    public void TheBackKeyPopsTheTopScreenAndResetGameReturnsToTheStart()
    {
        // One frame of Escape pops the start screen and leaves the stack empty.
        Input.SetKey(KeyCode.Escape, true);
        Wait(GameScene.FRAME_TIME);
        Input.SetKey(KeyCode.Escape, false);
        Assert.Null(Scene.TopScreen());

        foreach (System.Action<GameObject> resetGame in new System.Action<GameObject>[]
        {
            go => go.AddComponent<GameOverScreen>().ResetGame(),
            go => go.AddComponent<LevelCompleteScreen>().ResetGame()
        })
        {
            // Each pass pushes the gameplay screen so there is something to reset.
            ScreenManager.Instance.PushScreen(ScreenID.GAMEPLAY_SCREEN);
            Wait(GameScene.FRAME_TIME);
            resetGame(new GameObject("Screen"));
            Wait(GameScene.FRAME_TIME);
            Assert.IsType<StartScreen>(Scene.TopScreen());
            Assert.Single(Canvas<UI.Screen>());
            // Popping the start screen empties the stack before the next pass.
            ScreenManager.Instance.PopScreen();
        }
    }

    [Fact]
    public void TheCameraFollowsResetsAndSettlesAfterAShake()
    {
        Transform rig = Scene.Camera.parent;
        PressPlayAndCountDown();
        Wait(1.0f);
        float lag = CarPosition.z - rig.position.z;
        // After 1 s the rig trails the car by 0.5 to 3 m along Z.
        Assert.InRange(lag, 0.5f, 3.0f);
        CameraController.Instance.ResetCamera();
        Assert.Equal(CarPosition, rig.position);

        Vector3 rest = Scene.Camera.localPosition;
        // The wait runs past the crash, whose shake moves the camera away from its rest position;
        // 0.7 s later it is back.
        Wait(1.5f);
        Assert.Contains("sound: Crashed", ConsoleText);
        Assert.NotEqual(rest, Scene.Camera.localPosition);
        Wait(0.7f);
        Assert.Equal(rest, Scene.Camera.localPosition);
    }

    [Fact]
    public void AnimEventsPlayTheCountdownSounds()
    {
        AnimEvents events = Scene.Countdown.GetComponent<AnimEvents>();
        // The animation event handlers are called directly, without playing the animation.
        events.Play321Beep();
        events.StartRace();
        Assert.Contains("sound: CountdownBeep", ConsoleText);
        Assert.Contains("sound: CountdownGo", ConsoleText);
    }

    private T[] Canvas<T>()
    {
        // Returns every component of type T under the canvas; the tests use it to count screens.
        return Scene.Canvas.GetComponentsInChildren<T>();
    }

    private string[] Prompts()
    {
        // Lists the tutorial prompts that are present under the top screen, always in this fixed
        // order.
        return new[] { "TouchToTurn", "KeepHolding", "ReleaseNow" }.Where(n => Find(n) != null).ToArray();
    }
}
