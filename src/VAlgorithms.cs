using UnityEngine;

public static class VAlgorithms
{
    // Velocity of a point of a spinning body: the body's velocity plus the spin's,
    // at the given distance from the centre towards the point.
    public static Vector3 GetPointCentrifugalVelocity(Vector3 _center, Vector3 _velocity, Vector3 _angularVelocity, Vector3 _point, float _radius)
    {
        Vector3 _arm = (_point - _center).normalized * _radius;
        return _velocity + Vector3.Cross(_angularVelocity, _arm);
    }
}
