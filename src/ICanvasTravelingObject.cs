/*
 * Contract for an object set up with start and end anchored positions, a speed and a curve offset,
 * exposing an onFinished delegate.
 */
using UnityEngine;

public interface ICanvasTravelingObject
{
    ICanvasTravelingObjectDelegate onFinished { get; set; }
    void Initialize(Vector3 _startAnchoredPosition, Vector3 _endAnchoredPosition, float _speed, Vector3 _trajectoryCurvedOffset);   
}
