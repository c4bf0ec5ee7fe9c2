/*
 * Tests the parts the gameplay jobs rely on, each on its own or in a bare scene. The parts are:
 * effect and display scripts run by the frame loop, the angle and easing helpers, AGInterpolator,
 * straight and curved track-section geometry, the static event hubs, and the livery and level-up
 * rules. The geometry tests build sections by hand: Curve gives a 10 m turn starting at the origin
 * and heading along +Z. Points are placed with PositionFromRadiusAndAngle, so each expected value
 * follows from the radius and angle chosen.
 */
using System.Linq;
using System.Reflection;
using DradaVia.Events;
using DradaVia.Utils;
using UnityEngine;
using Xunit;

/// <summary>
/// The effect scripts in the frame loop, and the rules the jobs rest on.
/// </summary>
public class RulesTests : SceneTest
{
    /// <summary>
    /// The radius of a 10 m quarter turn: 10 / (π/2) ≈ 6.37 m.
    /// </summary>
    private const float R = 20.0f / Mathf.PI;

    [Fact]
    public void EffectScriptsRunInTheFrameLoop()
    {
        GameObject firework = new GameObject("Fireworks");
        ParticleSystem particles = firework.AddComponent<ParticleSystem>();
        CFX_Demo_Translate translate = firework.AddComponent<CFX_Demo_Translate>();
        firework.AddComponent<CFX_AutoStopLoopedEffect>();
        GameObject randomDir = new GameObject("RandomDir");
        randomDir.AddComponent<CFX_Demo_RandomDir>();
        GameObject orbit = new GameObject("Orbit");
        orbit.transform.position = new Vector3(10.0f, 0.0f, 0.0f);
        orbit.AddComponent<CFX_Demo_RotateCamera>().rotationCenter = new GameObject("Centre").transform;
        GameObject doomed = new GameObject("Doomed");
        doomed.AddComponent<WFX_Demo_DeleteAfterDelay>();
        GameObject display = new GameObject("Display");
        display.AddComponent<RotateDisplay>().speed = new Vector3(0.0f, 45.0f, 0.0f);
        GameObject road = new GameObject("Road");
        road.AddComponent<MeshFilter>();
        RoadGenerator roadGenerator = road.AddComponent<RoadGenerator>();
        // width and height are private, so they are set by reflection before the first frame
        // builds the quad.
        typeof(RoadGenerator).GetField("width", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(roadGenerator, 4.0f);
        typeof(RoadGenerator).GetField("height", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(roadGenerator, 2.0f);
        Scene.CarBody.GetComponent<CarRotator>().SetTravelDirection(Mathf.PI / 2.0f);

        Wait(1.0f);
        Assert.True(particles.isPlaying);
        // After 1 s the translate script has moved the firework to between 29 and 30.5 along Z.
        Assert.InRange(firework.transform.position.z, 29.0f, 30.5f);
        // The random direction changes only the yaw.
        Assert.Equal(0.0f, randomDir.transform.eulerAngles.x, 3);
        Assert.Equal(0.0f, randomDir.transform.eulerAngles.z, 3);
        Assert.Equal(10.0f, orbit.transform.position.magnitude, 3);
        // The orbit stays 10 m from its centre and after 1 s has turned to -30°.
        Assert.Equal(-30.0f, Mathf.Atan2(orbit.transform.position.z, orbit.transform.position.x) * Mathf.Rad2Deg, 1);
        // The object still exists after 1 s; by 2.6 s the delayed delete has removed it.
        Assert.False(doomed == null);
        // 45°/s for 1 s gives 45°.
        Assert.Equal(45.0f, display.transform.eulerAngles.y, 1);
        Mesh quad = road.GetComponent<MeshFilter>().mesh;
        // The fourth vertex is the quad's far corner, at (width, height, 0).
        Assert.Equal(new Vector3(4.0f, 2.0f, 0.0f), quad.vertices[3]);
        Assert.Equal(new[] { 0, 2, 1, 2, 3, 1 }, quad.triangles);

        Wait(1.6f);
        Assert.False(particles.isPlaying);
        // The auto-stop halts the particles and also disables the translate script, so the
        // position stays fixed afterwards.
        Assert.False(translate.enabled);
        Assert.True(doomed == null);
        Vector3 stopped = firework.transform.position;
        Wait(0.5f);
        Assert.Equal(stopped, firework.transform.position);
        // The body carries a fixed 90° yaw on top of the travel direction.
        Assert.Equal(180.0f, Scene.CarBody.transform.eulerAngles.y, 0);
    }

    [Fact]
    public void UtilsKeepAnglesInRangeAndEaseBetweenValues()
    {
        // UnwrapAngle maps angles into [-π, π): 1.5π becomes -π/2, π becomes -π, and 0.5 + 6π
        // becomes 0.5.
        Assert.Equal(-Mathf.PI / 2.0f, Utils.UnwrapAngle(1.5f * Mathf.PI), 5);
        Assert.Equal(-Mathf.PI, Utils.UnwrapAngle(Mathf.PI), 5);
        Assert.Equal(-Mathf.PI, Utils.UnwrapAngle(-Mathf.PI), 5);
        Assert.Equal(0.5f, Utils.UnwrapAngle(0.5f + 6.0f * Mathf.PI), 4);

        // QuadInterp eases in and out: at t = 0.25, 10 × 2 × 0.25² = 1.25, and 0.75 mirrors this
        // at 8.75.
        Assert.Equal(1.25f, Utils.QuadInterp(0.0f, 10.0f, 0.25f), 5);
        Assert.Equal(5.0f, Utils.QuadInterp(0.0f, 10.0f, 0.5f), 5);
        Assert.Equal(8.75f, Utils.QuadInterp(0.0f, 10.0f, 0.75f), 5);
        Assert.Equal(10.0f, Utils.QuadInterp(0.0f, 10.0f, 1.0f), 5);
        // These values match a rate of 10 × 4 × min(t, 1 − t) / 5, giving 4 at t = 0.5 and 2 at t
        // = 0.75.
        Assert.Equal(4.0f, Utils.QuadGradient(0.0f, 10.0f, 0.5f, 5.0f), 5);
        Assert.Equal(2.0f, Utils.QuadGradient(0.0f, 10.0f, 0.75f, 5.0f), 5);

        // A 0.02 s frame lets 90°/s turn 1.8° per call.
        Engine.RunFrame(0.02f);
        // Moving from 350 toward 10 crosses 360 the short way, giving 351.8; 710 counts as 350, so
        // 10 moves down to 8.2.
        Assert.Equal(351.8f, Utils.RotateTowards(350.0f, 10.0f, 90.0f), 3);
        Assert.Equal(8.2f, Utils.RotateTowards(10.0f, 350.0f + 360.0f, 90.0f), 3);
        // LerpTowards stops at the target and does not overshoot it.
        Assert.Equal(11.0f, Utils.LerpTowards(10.0f, 11.0f, 90.0f));
        Assert.Equal(8.2f, Utils.LerpTowards(10.0f, 0.0f, 90.0f), 4);
    }

    [Fact]
    public void AGInterpolatorReachesItsDestinationFromRestAndWhileMoving()
    {
        AGInterpolator interpolator = new AGInterpolator();
        interpolator.Init(0.0f);
        interpolator.MoveTo(10.0f, 2.0f);
        // Starting from rest, it is partway there after the first update and then settles on 10.
        Assert.InRange(interpolator.Update(2.0f, 200), 3.0f, 5.0f);
        Assert.Equal(10.0f, interpolator.Update(3.0f, 300), 1);
        Assert.Equal(10.0f, interpolator.Update(1.0f, 100), 1);

        // Heading away at speed 2 when told to go back past the start.
        interpolator.Init(0.0f);
        interpolator.MoveTo(10.0f, 2.0f);
        interpolator.Update(1.0f, 100);
        interpolator.MoveTo(-5.0f, 2.0f);
        // Half a second after being sent back, it is still above 1, carried on by the speed it
        // already had.
        Assert.True(interpolator.Update(0.5f, 50) > 1.0f);
        Assert.Equal(-5.0f, interpolator.Update(6.0f, 600), 1);
    }

    [Fact]
    public void AStraightMeasuresDistanceAndHeightWithinItsLengthAndWidth()
    {
        TrackSectionData straight = new TrackSectionData
        {
            endPos = new Vector3(0.0f, 0.0f, 10.0f), length = 10.0f, startWidth = 6.0f, endWidth = 16.0f, endHeight = 2.0f
        };
        bool offTrack;
        // At z = 1 the width is 7, so the half-width is 3.5: x = 2 is on the track and x = -4 is
        // off it.
        Assert.Equal(2.0f, straight.GetDistanceFromTrackSection(new Vector3(2.0f, 0.0f, 1.0f), out offTrack), 4);
        Assert.False(offTrack);
        Assert.Equal(4.0f, straight.GetDistanceFromTrackSection(new Vector3(-4.0f, 0.0f, 1.0f), out offTrack), 4);
        Assert.True(offTrack);
        // Half-width 7 where the straight has widened to 14.
        straight.GetDistanceFromTrackSection(new Vector3(6.0f, 1.6f, 8.0f), out offTrack);
        Assert.False(offTrack);
        // Points past the section's length, or too far above or below its height, return
        // float.MaxValue.
        Assert.Equal(float.MaxValue, straight.GetDistanceFromTrackSection(new Vector3(0.0f, 0.0f, 10.5f), out offTrack));
        Assert.Equal(float.MaxValue, straight.GetDistanceFromTrackSection(new Vector3(0.0f, 4.5f, 5.0f), out offTrack));
        Assert.Equal(float.MaxValue, straight.GetDistanceFromTrackSection(new Vector3(0.0f, -2.5f, 5.0f), out offTrack));
        // Halfway along, the height is 1 of the 2 it rises.
        Assert.Equal(1.0f, straight.GetYCoord(new Vector3(1.0f, 0.0f, 5.0f), 0.0f), 4);
        Assert.Equal(5.0f, straight.GetDistanceAlongTrackSection(new Vector3(1.0f, 0.0f, 5.0f), 0.0f), 4);
    }

    [Fact]
    public void ACurveMeasuresDistanceRoundItsFocusBetweenItsAngles()
    {
        TrackSectionData curve = Curve(90.0f, 0.0f, 0.0f);
        bool offTrack;
        // At radius R + 1 the point is 1 m from the centre line, inside the half-width of 3.
        Assert.Equal(1.0f, curve.GetDistanceFromTrackSection(curve.PositionFromRadiusAndAngle(R + 1.0f, Mathf.PI / 4.0f), out offTrack), 4);
        Assert.False(offTrack);
        // At radius R − 4 the point is 4 m in, beyond the half-width, so it is off the track.
        curve.GetDistanceFromTrackSection(curve.PositionFromRadiusAndAngle(R - 4.0f, Mathf.PI / 4.0f), out offTrack);
        Assert.True(offTrack);
        // 0.75π lies outside the quarter turn's range of 0 to π/2.
        Assert.Equal(float.MaxValue, curve.GetDistanceFromTrackSection(curve.PositionFromRadiusAndAngle(R, 0.75f * Mathf.PI), out offTrack));
        Assert.Equal(Mathf.PI / 4.0f, curve.AngleRoundCurve(curve.PositionFromRadiusAndAngle(R, Mathf.PI / 4.0f)), 4);

        // A left turn runs its angles the other way from the same start.
        TrackSectionData left = Curve(-90.0f, 0.0f, 0.0f);
        Assert.Equal(-Mathf.PI / 4.0f, left.AngleRoundCurve(left.PositionFromRadiusAndAngle(R, -Mathf.PI / 4.0f)), 4);
        Assert.Equal(0.0f, left.GetDistanceFromTrackSection(left.PositionFromRadiusAndAngle(R, -Mathf.PI / 4.0f), out offTrack), 3);

        // Angle 0 heads along +Z.
        Assert.Equal(new Vector3(0.0f, 0.0f, 12.0f), TrackSectionData.VelocityFromAngleAndSpeed(0.0f, 12.0f));
    }

    [Fact]
    public void ACurveOfMoreThanATurnPicksTheLapNearestInHeight()
    {
        // 450° falling 8: angle 0.1 is passed twice, near the top and near the bottom.
        TrackSectionData spiral = Curve(450.0f, 0.0f, -8.0f);
        float p;
        Assert.True(spiral.ContainedBetweenStartAndEndAngles(0.1f, new Vector3(0.0f, 0.0f, 0.0f), out p));
        // p is the fraction of the 2.5π sweep: 0.1 / 2.5π ≈ 0.013 for the first lap, chosen
        // because the height is 0 at the start.
        Assert.Equal(0.1f / (2.5f * Mathf.PI), p, 4);
        // At a height of -6.4 the second lap is nearer, so 2π is added to the angle.
        Assert.True(spiral.ContainedBetweenStartAndEndAngles(0.1f, new Vector3(0.0f, -6.4f, 0.0f), out p));
        Assert.Equal((0.1f + 2.0f * Mathf.PI) / (2.5f * Mathf.PI), p, 4);
        // -0.1 lies before the start angle, so only its second-lap form, 2π − 0.1, falls in range.
        Assert.True(spiral.ContainedBetweenStartAndEndAngles(-0.1f, new Vector3(0.0f, -6.4f, 0.0f), out p));
        Assert.Equal((2.0f * Mathf.PI - 0.1f) / (2.5f * Mathf.PI), p, 4);

        Assert.False(Curve(90.0f, 0.0f, 0.0f).ContainedBetweenStartAndEndAngles(Mathf.PI, Vector3.zero, out p));
        // On a miss, p is set to 0.
        Assert.Equal(0.0f, p);

        // Heights ease in and out round a curve: a quarter of the way up 4 is 0.5.
        TrackSectionData rising = Curve(90.0f, 0.0f, 4.0f);
        // π/8 is a quarter of the way round, and 4 × 2 × 0.25² = 0.5.
        Assert.Equal(0.5f, rising.GetYCoord(rising.PositionFromRadiusAndAngle(R, Mathf.PI / 8.0f), 0.0f), 4);
    }

    [Fact]
    public void EventHubsCallTheirListenersAndNothingWithoutThem()
    {
        // Sending events with no listeners must not throw.
        GameplayEvents.SendGameOverEvent();
        UIEvents.SendPopUpShownEvent(1);
        CoreEvents.SendSystemBackPressedEvent();

        int calls = 0;
        int shown = 0;
        GameplayEvents.BasicDelegate onGameOver = () => calls++;
        UIEvents.BasicEvent1ArgInt onShown = n => shown = n;
        GameplayEvents.GameOver += onGameOver;
        UIEvents.PopUpShown += onShown;
        GameplayEvents.SendGameOverEvent();
        UIEvents.SendPopUpShownEvent(3);
        // PopUpClosed has no listener here, so this send does nothing.
        UIEvents.SendPopUpClosedEvent(0);
        GameplayEvents.GameOver -= onGameOver;
        UIEvents.PopUpShown -= onShown;
        GameplayEvents.SendGameOverEvent();

        // GameOver ran only while its listener was subscribed, so the count is 1 and not 2.
        Assert.Equal(1, calls);
        Assert.Equal(3, shown);
    }

    [Fact]
    public void LiveriesStopAtTheLastAndLevelUpLevelsAreListed()
    {
        Load(0, 1);
        LiveryManager liveries = MonoSingleton<LiveryManager>.Instance;
        // With livery index 1 there is one increment left before the last livery.
        Assert.False(liveries.IsAtFinalLivery());
        Assert.Equal("TransparentTrack1", liveries.GetTransparentTrackMaterial().name);
        Assert.True(liveries.IncrementLivery());
        Assert.True(liveries.IsAtFinalLivery());
        // At the last livery, IncrementLivery returns false and the index stays at 2.
        Assert.False(liveries.IncrementLivery());
        Assert.Equal(2, liveries.GetCurrentLiveryIndex());
        Assert.Equal("Gold", liveries.GetLiveryName(2));

        GameManager game = MonoSingleton<GameManager>.Instance;
        // Among levels 0 to 5, only 2 and 4 are level-up levels.
        Assert.Equal(new[] { false, false, true, false, true, false }, Enumerable.Range(0, 6).Select(game.IsALevelUpLevel));
        // IncrementCurrentLevelNumber returns the new number.
        Assert.Equal(1, game.IncrementCurrentLevelNumber());
        Assert.Equal(1, game.CurrentLevelNumber());
    }

    /// <summary>
    /// A 10 m curve from the origin heading along +Z, laid out as the track generator does.
    /// </summary>
    private static TrackSectionData Curve(float degrees, float startHeight, float endHeight)
    {
        float turn = degrees * Mathf.Deg2Rad;
        // The radius is signed: a 90° turn gives about 6.37 and puts the focus at +x, while -90°
        // puts it at -x. The radius field stores the absolute value.
        float radius = 10.0f / turn;
        return new TrackSectionData
        {
            curvature = degrees, length = 10.0f, radius = Mathf.Abs(radius), rotationFocus = new Vector3(radius, 0.0f, 0.0f),
            startAngle = 0.0f, endAngle = turn, startWidth = 6.0f, endWidth = 6.0f, startHeight = startHeight, endHeight = endHeight
        };
    }
}
