/*
 * After each frame's updates, keeps this object at the target's position plus a fixed offset.
 */
using UnityEngine;

public class FollowToObject : MonoBehaviour
{
    public Transform targetObj;
    public Vector3 offset;

    void LateUpdate()
    {
        if (targetObj != null)
        {
            transform.position = targetObj.position + offset;
        }
    }
}
