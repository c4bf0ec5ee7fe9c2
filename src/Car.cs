using UnityEngine;
using DradaVia.Utils;
using PrilaLia;

/// <summary>
/// Drives the car along its heading, swings it round the next curve's pole while the screen is
/// held, and tells the GameController when it crashes off the track or reaches the last section.
/// </summary>
public class Car : MonoBehaviour
{
    [SerializeField] private CarRotator m_carRotator;
    [SerializeField] private Ragdoll m_ragdoll;
    [SerializeField] private Animator m_driverAnimator;
    [SerializeField] private CameraShake m_cameraShake;

    /// <summary>
    /// How near, in radians, the heading must be to a direction to count as on it: 5 degrees.
    /// </summary>
    private const float HEADING_TOLERANCE = 5.0f * Mathf.Deg2Rad;

    /// <summary>
    /// The tutorial asks for the touch this many metres before a curve starts.
    /// </summary>
    private const float TUTORIAL_TOUCH_DISTANCE = 5.0f;

    private const float BRAKING_TIME = 1.0f;

    private enum TutorialStep
    {
        NONE,
        TOUCH_TO_TURN,
        KEEP_HOLDING,
        RELEASE_NOW
    }

    private bool m_driving;
    private bool m_finished;
    private float m_speed;
    private float m_brakingRate;
    private float m_heading;
    private float m_height;

    /// <summary>
    /// The lead-in behind the start line, and the section the car is on; null before it moves.
    /// </summary>
    private TrackSectionData m_startSection;
    private TrackSectionData m_section;

    /// <summary>
    /// The curve whose pole is held, with the distance and angle round it; null when not holding.
    /// </summary>
    private TrackSectionData m_curve;
    private float m_curveRadius;
    private float m_curveAngle;

    private TrackSectionData m_tutorialCurve;
    private TutorialStep m_tutorialStep;

    /// <summary>
    /// Back on the start line, stopped, facing along the track. The scene puts the car there
    /// before the track is built, so nothing calls this on waking.
    /// </summary>
    public void ResetCar()
    {
        ReleasePole();
        m_driving = false;
        m_finished = false;
        m_speed = 0.0f;
        m_height = 0.0f;
        m_section = null;
        m_tutorialCurve = null;
        transform.position = Vector3.zero;
        FaceAlongTrack();
    }

    /// <summary>
    /// The section under the start line is the lead-in behind it, which points along the track.
    /// </summary>
    private void FaceAlongTrack()
    {
        bool offTrack;
        m_startSection = MonoSingleton<TrackGenerator>.Instance.GetClosestTrackSection(transform.position, out offTrack);
        m_heading = m_startSection.startAngle;
        m_carRotator.SetTravelDirection(m_heading);
    }

    public void StartPreRaceSequence()
    {
        PlayAnim(GameController.CAR_ANIM_IDLE_TO_DRIVE);
    }

    public void StartDriving()
    {
        FaceAlongTrack();
        m_speed = MonoSingleton<TrackGenerator>.Instance.CarSpeedForThisLevel();
        m_driving = true;
        PlayAnim(GameController.CAR_ANIM_DRIVE_IDLE);
    }

    public void PlayAnim(string animName)
    {
        m_driverAnimator.Play(animName);
    }

    public void RestartIdleAnimations()
    {
        m_driverAnimator.Rebind();
    }

    public float DistanceTravelled()
    {
        // Nothing counts on the lead-in behind the start line.
        if (m_section == null || m_section == m_startSection)
        {
            return 0.0f;
        }
        return MonoSingleton<TrackGenerator>.Instance.TrackDistancePriorToSection(m_section) + m_section.GetDistanceAlongTrackSection(transform.position, m_height);
    }

    private void Update()
    {
        if (!m_driving)
        {
            return;
        }
        TrackGenerator track = MonoSingleton<TrackGenerator>.Instance;

        bool touching = Input.GetMouseButton(0) && !m_finished;
        if (touching && m_curve == null && m_section != null)
        {
            GrabPole(track.GetNextCurvedSection(m_section));
        }
        else if (!touching && m_curve != null)
        {
            LetGo(track);
        }

        Vector3 position = transform.position;
        if (m_curve != null)
        {
            // Round the pole at the grab distance; the angle round it is the heading.
            m_curveAngle += Mathf.Sign(m_curve.curvature) * m_speed / m_curveRadius * Time.deltaTime;
            Vector3 onCircle = m_curve.PositionFromRadiusAndAngle(m_curveRadius, m_curveAngle);
            position.x = onCircle.x;
            position.z = onCircle.z;
            m_heading = m_curveAngle;
        }
        else
        {
            position += TrackSectionData.VelocityFromAngleAndSpeed(m_heading, m_speed) * Time.deltaTime;
        }
        if (m_finished)
        {
            m_speed = Utils.LerpTowards(m_speed, 0.0f, m_brakingRate);
        }

        bool offTrack;
        TrackSectionData section = track.GetClosestTrackSection(position, out offTrack);
        if ((section == null || offTrack) && !m_finished)
        {
            transform.position = position;
            Crash();
            return;
        }
        if (section != null)
        {
            m_section = section;
            position.y = m_section.GetYCoord(position, m_height);
        }
        m_height = position.y;
        transform.position = position;
        m_carRotator.SetTravelDirection(m_heading);

        if (!m_finished && track.IsLastTrackSection(m_section))
        {
            Finish();
        }
        else if (IsTutorialLevel())
        {
            UpdateTutorial(track);
        }
    }

    private void GrabPole(TrackSectionData curve)
    {
        if (curve == null)
        {
            return;
        }
        m_curve = curve;
        Vector3 fromPole = transform.position - curve.rotationFocus;
        fromPole.y = 0.0f;
        m_curveRadius = fromPole.magnitude;
        m_curveAngle = curve.AngleRoundCurve(transform.position);

        // The hand on the pole's side: the right one for a curve to the right.
        bool right = curve.curvature > 0.0f;
        m_ragdoll.AttachHand(right ? Ragdoll.HandSide.RIGHT : Ragdoll.HandSide.LEFT, curve.pole.transform.position, curve.pole);
        PlayAnim(right ? GameController.CAR_ANIM_GRAB_RIGHT : GameController.CAR_ANIM_GRAB_LEFT);

        SimpleSoundManager.PlayEffect(SoundList.Instance.HandWhoosh);
        AudioClip[] skids = SoundList.Instance.SkidSounds;
        SimpleSoundManager.PlayEffect(skids[Random.Range(0, skids.Length)]);
    }

    /// <summary>
    /// A release along the next straight is perfect and adds to the streak; any other ends it.
    /// </summary>
    private void LetGo(TrackGenerator track)
    {
        TrackSectionData straight = track.GetNextStraightSection(m_curve);
        if (straight != null && IsHeading(straight.startAngle))
        {
            MonoSingleton<GameController>.Instance.PlayPerfectSequence();
        }
        else
        {
            MonoSingleton<GameController>.Instance.ClearPerfectCount();
        }
        ReleasePole();
        PlayAnim(GameController.CAR_ANIM_DRIVE_IDLE);
        ClearTutorial();
    }

    private void ReleasePole()
    {
        m_ragdoll.DetachHand();
        m_curve = null;
    }

    private void Crash()
    {
        m_driving = false;
        m_speed = 0.0f;
        ReleasePole();
        SimpleSoundManager.PlayEffect(SoundList.Instance.Crashed);
        m_cameraShake.Shake();
        ClearTutorial();
        MonoSingleton<GameController>.Instance.ClearPerfectCount();
        MonoSingleton<GameController>.Instance.CarCrashedSequence();
    }

    private void Finish()
    {
        m_finished = true;
        ReleasePole();
        m_brakingRate = m_speed / BRAKING_TIME;
        MonoSingleton<GameController>.Instance.FinishedSequence();
    }

    private bool IsHeading(float direction)
    {
        return Mathf.Abs(Utils.UnwrapAngle(m_heading - direction)) < HEADING_TOLERANCE;
    }

    private bool IsTutorialLevel()
    {
        return MonoSingleton<GameManager>.Instance.CurrentLevelNumber() == 0;
    }

    /// <summary>
    /// Each prompt shows once per curve: touch as the curve nears, keep holding once grabbed,
    /// release as the heading reaches the curve's end.
    /// </summary>
    private void UpdateTutorial(TrackGenerator track)
    {
        TrackSectionData curve = m_curve ?? track.GetNextCurvedSection(m_section);
        if (curve != m_tutorialCurve)
        {
            m_tutorialCurve = curve;
            m_tutorialStep = TutorialStep.NONE;
        }
        if (curve == null)
        {
            return;
        }
        if (m_curve == null)
        {
            Vector3 toCurve = curve.startPos - transform.position;
            toCurve.y = 0.0f;
            if (m_tutorialStep == TutorialStep.NONE && (curve == m_section || toCurve.magnitude < TUTORIAL_TOUCH_DISTANCE))
            {
                m_tutorialStep = TutorialStep.TOUCH_TO_TURN;
                GameplayEvents.SendTutorialShowTouchToTurnEvent();
            }
        }
        else if (m_tutorialStep < TutorialStep.KEEP_HOLDING)
        {
            m_tutorialStep = TutorialStep.KEEP_HOLDING;
            GameplayEvents.SendTutorialClearAllEvent();
            GameplayEvents.SendTutorialKeepHoldingEvent();
        }
        else if (m_tutorialStep == TutorialStep.KEEP_HOLDING && IsHeading(m_curve.endAngle))
        {
            m_tutorialStep = TutorialStep.RELEASE_NOW;
            GameplayEvents.SendTutorialClearAllEvent();
            GameplayEvents.SendTutorialReleaseNowEvent();
        }
    }

    private void ClearTutorial()
    {
        if (IsTutorialLevel())
        {
            GameplayEvents.SendTutorialClearAllEvent();
        }
    }
}
