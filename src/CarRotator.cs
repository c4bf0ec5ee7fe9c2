/*
 * Turns the object about its vertical axis toward a target direction, using a damped spring that
 * is stepped once per frame.
 */
using UnityEngine ;

public class CarRotator : MonoBehaviour
{
    [SerializeField]
    private float m_springStrength ;

    [SerializeField]
    private float m_damping ;
    
    private float travelDirection ;
    private float m_rotationalVelocity = 0 ;
    private float m_angle ;
    private const float MASS = 1 ;
    
    // Use this for initialization
    public void Init()
    {
        
    }

    public void SetTravelDirection(float direction)
    {
        travelDirection = direction;
    }

    private void Update()
    {
        var delta = Utils.UnwrapAngle(travelDirection - m_angle) ;
        var force = (m_springStrength * delta) ;
        var damping = m_damping * m_rotationalVelocity ;
        var netForce = (force - damping) ;
        var acceleration = netForce / MASS ;
        // The velocity is updated first, and the new velocity then moves the angle.
        m_rotationalVelocity += acceleration * Time.deltaTime ;
        m_angle += m_rotationalVelocity * Time.deltaTime ;
        // m_angle is in radians, so it is converted to degrees and offset by 90 degrees.
        var rotation = Quaternion.Euler(0, 90 + m_angle * Mathf.Rad2Deg, 0) ;
        transform.rotation = rotation ;
        
    }
}
