using UnityEngine;

/// <summary>
/// The pole at the centre of a curve: the track generator sets its height, and the driver's hand
/// hitting it makes it wobble.
/// </summary>
public class Pole : MonoBehaviour
{
    private const float VIBRATE_DURATION = 0.5f;
    private const float VIBRATE_ANGLE = 8.0f;
    private const float VIBRATE_FREQUENCY = 40.0f;

    private Vector3 m_vibrateAxis;
    private float m_vibrateTimeLeft;

    /// <summary>
    /// The model is one unit tall and centred on the pole's position.
    /// </summary>
    public void SetHeight(float height)
    {
        transform.localScale = new Vector3(1.0f, height, 1.0f);
    }

    public void Vibrate(Vector3 direction)
    {
        // Tilting about the axis across the push leans the pole the way it was pushed.
        m_vibrateAxis = Vector3.Cross(Vector3.up, direction);
        m_vibrateTimeLeft = VIBRATE_DURATION;
    }

    private void Update()
    {
        if (m_vibrateTimeLeft > 0.0f)
        {
            m_vibrateTimeLeft = Mathf.Max(0.0f, m_vibrateTimeLeft - Time.deltaTime);
            // Swings to and fro, dying away to upright when the time is up.
            float fade = m_vibrateTimeLeft / VIBRATE_DURATION;
            float angle = VIBRATE_ANGLE * fade * Mathf.Sin((VIBRATE_DURATION - m_vibrateTimeLeft) * VIBRATE_FREQUENCY);
            transform.rotation = Quaternion.AngleAxis(angle, m_vibrateAxis);
        }
    }
}
