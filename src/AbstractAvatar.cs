/*
 * Abstract contract for avatars: subclasses expose the head's transform and rigidbody, switch
 * between default, action and hidden looks, and scatter the hidden body parts by a throw or an
 * explosion.
 */
using UnityEngine;

public abstract class AbstractAvatar : MonoBehaviour
{
    public abstract Transform GetHeadTransform();

    public abstract Rigidbody GetHeadRigidBody();

    public abstract void SetDefaultAvatar();

	public abstract void SetActionAvatar();

    public abstract void HideAvatar();

    public abstract void UnhideAndThrowBodyParts(Vector3 _centerPosition, Vector3 _velocity, Vector3 _angularVelocity);

    public abstract void UnhideAndExplodeBodyParts(Vector3 _bombPosition, float power, float angularPower);

	public abstract void LinkToTransform(Transform _transform);
}
