using UnityEngine;
using DradaVia;

public class CameraShake : MonoBehaviour {
    private float timeLeft = 0;

    private float intensity = 0.1f;
    private float totalTime = 0.6f;
    private Vector3 m_startPos;
    private Vector3 m_shakePosition = Vector3.zero;
    private bool m_shaking;

    // Start is called before the first frame update
    void Start() {
        m_shaking = false;
    }

    /// <summary>
    /// Uses the values from the last Shake call, or 0.1 and 0.6 if it has never been called.
    /// </summary>
    public void Shake() {
        Shake(intensity, totalTime);
    }

    public void Shake(float intensity, float duration) {
        this.intensity = intensity;
        this.timeLeft = duration;
        totalTime = duration;
        // The current local position becomes the rest point that the shake returns to; a shake
        // still running keeps the rest point it started from.
        if (!m_shaking) {
            m_startPos = transform.localPosition;
        }
        m_shaking = true;
    }

    private void Update() {
        if (m_shaking) {
            if (timeLeft > 0) {
                // Random offset shrinking linearly to zero. Example: intensity 0.1 with 0.3 of 0.6
                // s left gives radius 0.05.
                m_shakePosition = Random.onUnitSphere * intensity * (timeLeft/totalTime);
                timeLeft -= Time.deltaTime;
            } else {
                // The final frame puts the transform back exactly at m_startPos.
                timeLeft = 0;
                m_shakePosition = Vector3.zero;
                m_shaking = false;
            }
            transform.localPosition = m_startPos + m_shakePosition;
        }
    }
}
