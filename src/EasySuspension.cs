using UnityEngine;

/// <summary>
/// A simple suspension setup for WheelCollders.
/// Just place the script on the vehicle and choose a natural frequency, a damping ratio and a force shift.
/// Adjust those three settings until you get the results you like.
/// It automatically calculates spring and damper rates from natural frequency and damping ratio.
/// Supports one module per vehicle and it is updated in edit mode (wheel colliders must be attached to the
/// rigidbody when opening a scene).
/// 
/// Read more about the formula this deals with: https://forum.unity.com/threads/wheelcollider-settings-simple-guide.650384/#post-5023455
/// </summary>
[ExecuteInEditMode]
public class EasySuspension : MonoBehaviour {

    [Range(0,20)]
    public float naturalFrequency = 10;
    [Range(0,3)]
    public float dampingRatio = 0.8f;
    /// <summary>
    /// Offset of the force application point in relation to the suspension. Negative values works better for 
    /// top-mounted suspension, while positive values works better for low-mounted suspension.
    /// </summary>
    [Range(-1,1)]
    public float forceShift = 0.03f;
    /// <summary>
    /// If target position is higher than 0, uses that value to calculate the suspension distance. Set it to false
    /// to manually adjust suspension distance without changes.
    /// </summary>
    public bool setSuspensionDistance = true;

    private void Update () {
        // Runs every frame and also in edit mode, so inspector changes apply at once and any
        // manual spring or damper value is overwritten.
        foreach (var wheelC in GetComponentsInChildren<WheelCollider>()) {
            JointSpring spring = wheelC.suspensionSpring;
            // Use this formula to instantiate your own spring (example: natural frequency is frequency / numWheels)
            // As there is a damper unit between the wheels and the suspension, the actual natural
            // frequency will differ slightly.
            spring.spring = Mathf.Pow(Mathf.Sqrt(wheelC.sprungMass) * naturalFrequency, 2);
            
            // Use this formula to instantiate your own damper
            spring.damper = 2 * dampingRatio * (Mathf.Sqrt(spring.spring * wheelC.sprungMass));
            
            wheelC.suspensionSpring = spring;
            
            // Get the local position of the suspension
            Vector3 localPos = transform.InverseTransformPoint(wheelC.transform.position);
            // Distance from the wheel's contact height up to the rigidbody's centre of mass, in
            // the body's local space.
            float forceAppPointDistance = GetComponent<Rigidbody>().centerOfMass.y - localPos.y + wheelC.radius;

            // Use this formula to instantiate your own appPointDistance (example: base rotation + forceShift)
            wheelC.forceAppPointDistance = forceAppPointDistance - forceShift;

            // Sets the travel so that the static sag matches targetPosition; skipped when
            // targetPosition is 0 to avoid dividing by zero.
            if (spring.targetPosition > 0 && setSuspensionDistance) {
                wheelC.suspensionDistance = (wheelC.sprungMass * Physics.gravity.magnitude) / (spring.targetPosition * spring.spring);
            }
        }
    }
}
