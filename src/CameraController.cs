using UnityEngine;
using DradaVia.Utils;

/// <summary>
/// The camera rig: it follows the car with a little lag. The CameraShake camera sits under it.
/// </summary>
public class CameraController : MonoSingleton<CameraController>
{
    [SerializeField] private Transform m_target;

    /// <summary>
    /// Share of the gap to the car closed each second.
    /// </summary>
    private const float FOLLOW_RATE = 8.0f;

    private void LateUpdate()
    {
        transform.position = Utils.Lerp(transform.position, m_target.position, Mathf.Clamp01(FOLLOW_RATE * Time.deltaTime));
    }

    public void ResetCamera()
    {
        transform.position = m_target.position;
    }
}
