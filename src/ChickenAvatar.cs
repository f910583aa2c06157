/*
 * Implements the avatar for the chicken: faces switch by toggling two objects, and on death the
 * body is hidden and replaced by a separate parts object, which is detached from the hierarchy and
 * then either thrown with one shared velocity or blasted by a bomb.
 */
using UnityEngine;

// The chicken's looks: a default and an action face, and the body parts that fly off when it breaks.
public class ChickenAvatar : AbstractAvatar
{
    public GameObject body;
    public GameObject defaultFace;
    public GameObject actionFace;
    public Transform head;
    public Rigidbody headRigidbody;
    public Parts parts;
    public PhysicsBomb bomb;

    public override Transform GetHeadTransform()
    {
        return head;
    }

    public override Rigidbody GetHeadRigidBody()
    {
        return headRigidbody;
    }

    public override void SetDefaultAvatar()
    {
        defaultFace.SetActive(true);
        actionFace.SetActive(false);
    }

    public override void SetActionAvatar()
    {
        defaultFace.SetActive(false);
        actionFace.SetActive(true);
    }

    public override void HideAvatar()
    {
        body.SetActive(false);
    }

    public override void UnhideAndThrowBodyParts(Vector3 _centerPosition, Vector3 _velocity, Vector3 _angularVelocity)
    {
        ShowParts(_centerPosition);
        foreach (Rigidbody part in parts.parts)
        {
            // Parts wait as kinematic bodies; releasing them hands motion to physics, and each
            // starts with the same velocity before parts.Init receives the center and both
            // velocities.
            part.isKinematic = false;
            part.velocity = _velocity;
        }
        parts.Init(_centerPosition, _velocity, _angularVelocity);
    }

    public override void UnhideAndExplodeBodyParts(Vector3 _bombPosition, float power, float angularPower)
    {
        ShowParts(transform.position);
        // Multiplies instead of setting, so each call scales the stored values again; for example,
        // power 10 with factor 2 becomes 20, and a second call makes it 40.
        bomb.power *= power;
        bomb.angular_force *= angularPower;
        bomb.Blast(_bombPosition, true);
    }

    public override void LinkToTransform(Transform _transform)
    {
        // Snaps the avatar onto the given transform with zero local offset and rotation.
        transform.SetParent(_transform);
        transform.localPosition = Vector3.zero;
        transform.localRotation = Quaternion.identity;
    }

    void ShowParts(Vector3 _position)
    {
        // Unparenting keeps the parts at the placed position even if the avatar's former parent
        // moves or is hidden.
        parts.transform.SetParent(null);
        parts.transform.position = _position;
        parts.gameObject.SetActive(true);
    }
}
