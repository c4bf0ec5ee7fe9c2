/*
 * Drives a character's kinematic ragdoll while it grabs a pole. AttachHand records the hand, grab
 * point and pole, and DetachHand returns that hand to its rest position. Each LateUpdate turns the
 * body about its local y axis toward the grab point through Utils.RotateTowards and moves the
 * grabbing hand along a curve toward a point beside the pole. When the hand's travel time ends,
 * the pole vibrates away from the body and a hit sound plays, once per attach. Child rigidbodies
 * and colliders are switched off in Start.
 */
using UnityEngine;
using PrilaLia;

public class Ragdoll : MonoBehaviour {
    public enum HandSide {
        LEFT = 0,
        RIGHT = 1,
        NONE = 2
    }
    [SerializeField] private Transform[] m_hands;
    [SerializeField] private float m_handTravelDuration;
    [SerializeField] private AnimationCurve m_handTravelCurveX;
    [SerializeField] private AnimationCurve m_handTravelCurveY;
    [SerializeField] private AnimationCurve m_handTravelCurveZ;
    [SerializeField] private float m_ragdollRotationSpeed;
    [SerializeField] private GameObject[] m_cosmetics;
    
    private Vector3 m_handHoldingPoint;
    private float m_time;
    private float m_ragdollRotation;
    private Pole m_pole;
    private bool m_handHasHitPole;
    private HandSide m_fixedHand = HandSide.NONE;

    /// <summary>
    /// Rest local positions of both hands, indexed by HandSide value (LEFT 0, RIGHT 1). Start fills
    /// them, so m_hands needs at least two entries.
    /// </summary>
    private Vector3[] m_originalHandPositions = new Vector3[2];

    private void Start() {
        m_fixedHand = HandSide.NONE;
        DisablePhysics();

        m_originalHandPositions[0] = m_hands[0].localPosition;
        m_originalHandPositions[1] = m_hands[1].localPosition;

        m_ragdollRotation = 0;
    }

    private void Update() {
    }

    private void DisablePhysics() {
        Rigidbody[] rigidbodies = GetComponentsInChildren<Rigidbody>();
        foreach (Rigidbody rigidbody in rigidbodies) {
            rigidbody.isKinematic = true;
            rigidbody.mass = 0;
        }

        Collider[] colliders = GetComponentsInChildren<Collider>();
        foreach (Collider collider in colliders) {
            collider.enabled = false;
        }
    }
    
    public void AttachHand(HandSide hand, Vector3 target, Pole pole) {
        m_time = 0;
        m_fixedHand = hand;
        m_handHoldingPoint = target;
        m_handHasHitPole = false;
        m_pole = pole;
    }

    public void DetachHand() {
        if (m_fixedHand != HandSide.NONE) {
            // Restores the hand's rest pose, since LateUpdate has been writing its world position.
            m_hands[(int)m_fixedHand].localPosition = m_originalHandPositions[(int)m_fixedHand];
        }
        
        m_fixedHand = HandSide.NONE; 
    }

    public void LateUpdate() {

        // With no hand fixed, the target stays 0, so the body turns back to its local rest
        // heading.
        float ragdollRotationTarget = 0;
        float handBodyRotation = 0;
        Vector3 poleContactPoint = m_handHoldingPoint;

        if (m_fixedHand != HandSide.NONE) {

            Vector3 delta = poleContactPoint - transform.position;
            // Example: a grab point straight along +x gives Atan2(0, negative) = PI, plus PI = 360
            // degrees; the left hand adds another PI, so it faces the opposite way.
            float angle = Mathf.Atan2(delta.z, -delta.x) + Mathf.PI;

            if (m_fixedHand == HandSide.LEFT) {
                angle += Mathf.PI;
            }

            handBodyRotation = angle * Mathf.Rad2Deg;

            Vector3 parentRotation = transform.parent.eulerAngles;
            // Subtracting the parent's world y rotation makes the heading local, because the
            // result is written to localEulerAngles.
            ragdollRotationTarget = handBodyRotation - parentRotation.y;
        }

        m_ragdollRotation = Utils.RotateTowards(m_ragdollRotation, ragdollRotationTarget, m_ragdollRotationSpeed);

        Vector3 ragdollAngle = transform.localEulerAngles;
        ragdollAngle.y = m_ragdollRotation;
        transform.localEulerAngles = ragdollAngle;
        
        if (m_fixedHand != HandSide.NONE) {

            // Clamping keeps the curve input in [0,1] and holds the hand at its target once it
            // arrives.
            m_time = Mathf.Min(m_handTravelDuration, m_time + Time.deltaTime);

            // m_handHasHitPole, cleared by AttachHand, limits the vibration and sound to one per
            // attach.
            if (m_time >= m_handTravelDuration && m_handHasHitPole == false) {
                m_handHasHitPole = true;
                Vector3 polePushDirection = (poleContactPoint - transform.position);
                m_pole.Vibrate(polePushDirection.normalized);
                SimpleSoundManager.PlayEffect(SoundList.Instance.HandHitsPole);
            }

            float handTravelAlpha = m_handTravelCurveX.Evaluate(m_time / m_handTravelDuration);

            // The contact point is moved to the height of the hand's parent, so the hand reaches
            // level.
            poleContactPoint.y = m_hands[(int)m_fixedHand].parent.position.y;

            // Half a unit sideways, mirrored for each hand, and 0.2 back, then turned by the body
            // heading.
            Vector3 elbowOffset = new Vector3(m_fixedHand == HandSide.LEFT ? 0.5f : -0.5f, 0, -0.2f);

            Quaternion handRotation = Quaternion.AngleAxis(handBodyRotation, Vector3.up);

            Vector3 handTarget = poleContactPoint + handRotation * elbowOffset;

            Vector3 handPosition = Utils.Lerp(m_hands[(int)m_fixedHand].parent.position, handTarget, handTravelAlpha);
            m_hands[(int)m_fixedHand].position = handPosition;
        }
    }
}
