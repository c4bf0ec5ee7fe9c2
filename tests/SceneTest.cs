using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is one static world, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Loads the example's scene with nothing saved and drives it as a player would; the console,
/// where sounds and analytics events are written, is captured.
/// </summary>
public abstract class SceneTest : IDisposable
{
    protected GameScene Scene;
    private readonly StringWriter m_console = new StringWriter();
    private readonly TextWriter m_standardOut = Console.Out;

    protected SceneTest()
    {
        Console.SetOut(m_console);
        Load(0, 0);
    }

    protected void Load(int savedLevel, int savedLivery)
    {
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("level", savedLevel);
        PlayerPrefs.SetInt("LiveryIndex", savedLivery);
        Scene = GameScene.Load();
        Wait(GameScene.FRAME_TIME);
    }

    public void Dispose()
    {
        Console.SetOut(m_standardOut);
        Input.SetMouseButton(false);
        Engine.Clear();
    }

    protected string ConsoleText { get { return m_console.ToString(); } }

    protected void Wait(float seconds)
    {
        Scene.RunSeconds(seconds);
    }

    /// <summary>
    /// The start screen's Play button; the car drives once the countdown is over.
    /// </summary>
    protected void PressPlayAndCountDown()
    {
        ((StartScreen)Scene.TopScreen()).StartGame();
        Wait(2.6f);
    }

    protected void Touch(bool down)
    {
        Input.SetMouseButton(down);
        Wait(GameScene.FRAME_TIME);
    }

    /// <summary>
    /// From the end of the countdown: grab each of design 1's two poles as its curve starts and
    /// let go on the next straight's heading.
    /// </summary>
    protected void DriveLevelOneWell()
    {
        Wait(1.65f);
        Touch(true);
        Wait(0.83f);
        Touch(false);
        Assert.Equal("PERFECT", Scene.PerfectText.text);
        Wait(1.65f);
        Touch(true);
        Wait(0.83f);
        Touch(false);
    }

    protected GameObject Find(string name)
    {
        return GameScene.Find(Scene.TopScreen(), name);
    }

    protected Vector3 CarPosition { get { return Scene.Car.transform.position; } }

    protected static float Flat(Vector3 a, Vector3 b)
    {
        a.y = b.y = 0.0f;
        return (a - b).magnitude;
    }
}
