/*
 * Moves one float toward a target with a fixed-size acceleration whose sign flips partway, so the
 * value speeds up and then slows to rest. MoveTo plans the move from the current position and
 * velocity: it picks the acceleration sign and the times to reverse and to stop. Update then steps
 * position and velocity in equal substeps and applies those two switches. Init sets the start
 * position and clears any motion.
 */
using UnityEngine;
public class AGInterpolator {

    private float m_position;

    private float m_velocity;
    private float m_currentAcceleration;

    private float m_time;
    private float m_reverseAccelerationTime;
    private float m_totalMoveTime;

    private float m_originalPosition;
    private float m_destination;

    private bool m_reversed;
    private bool m_moving;

    private const bool LINEAR = false;

    public void MoveTo(float destination, float acceleration) {

        m_reversed = false;
        m_moving = true;

        m_destination = destination;
        m_originalPosition = m_position;
        
        m_time = 0;

        float distance = destination - m_position;

        // accTime is the time to brake the current velocity to zero, and accTravel is the
        // distance covered meanwhile. Example: v=4, a=2 gives 2 s and 4 units. acceleration must
        // be nonzero.
        float accTime = Mathf.Abs(m_velocity / acceleration);
        float accTravel = 0.5f * m_velocity * accTime;

        // Accelerate away from the target only when it lies nearer than the braking distance; with
        // zero velocity the sign of distance alone decides.
        if (distance < accTravel) {
            m_currentAcceleration = -acceleration;
        } else {
            m_currentAcceleration = acceleration;
        }

        if (m_currentAcceleration * m_velocity >= 0) {
            float restTravel = distance - accTravel;
            float time1 = (-m_velocity + Mathf.Sqrt(m_velocity * m_velocity + m_currentAcceleration * restTravel)) / m_currentAcceleration;
            float time2 = (-m_velocity - Mathf.Sqrt(m_velocity * m_velocity + m_currentAcceleration * restTravel)) / m_currentAcceleration;
            // Example with v=0, a=2, distance=8: time1 = sqrt(16)/2 = 2, so acceleration reverses
            // at 2 s and motion ends at 4 s (4 + 4 units). For distance=-8, a=-2 makes time1 = -2,
            // so time2 = 2 is taken.
            m_reverseAccelerationTime = time1 > 0 ? time1 : time2;
            m_totalMoveTime = m_reverseAccelerationTime * 2 + accTime;
        } else {
            float restTravel = distance - accTravel;
            float time1 = Mathf.Sqrt(m_currentAcceleration * restTravel) / m_currentAcceleration;
            float time2 = -Mathf.Sqrt(m_currentAcceleration * restTravel) / m_currentAcceleration;
            float time = time1 > 0 ? time1 : time2;
            m_totalMoveTime = time * 2 + accTime;
            m_reverseAccelerationTime = m_totalMoveTime - time;
        }
    }

    public void Init(float position) {
        m_position = position;
        m_velocity = 0;
        m_moving = false;
    }

    public float Update(float deltaTime, int iterations = 1) {

        float stepTime = deltaTime / iterations;
        for (int i = 0; i < iterations; ++i) {
            if (m_moving) {
                // Position moves with the velocity from before this substep, and only then does
                // velocity take the acceleration.
                m_position += m_velocity * stepTime;
                m_velocity += m_currentAcceleration * stepTime;

                m_time += stepTime;

                // Reversal and stop are chained with else-if, so they never happen in the same
                // substep. On stopping, the position stays where the steps left it and is not set
                // to m_destination.
                if (!m_reversed && m_time > m_reverseAccelerationTime) {
                    m_currentAcceleration = -m_currentAcceleration;
                    m_reversed = true;
                } else if (m_time > m_totalMoveTime) {
                    m_velocity = 0;
                    m_moving = false;
                }
            }
        }
        return m_position;
    }
}
