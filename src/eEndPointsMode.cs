using UnityEngine;

/// <summary>
/// AUTO is 0, so an unset field defaults to automatic control points.
/// </summary>
public enum eEndPointsMode
{
    /// <summary>
    /// Automatically create virtual control points based on the spatial position of the other knots on the curve.
    /// </summary>
    AUTO,
    /// <summary>
    /// Automatically create virtual control points based on the spatial position of the other knots on the curve.
    /// This is called on a closed curve where the knot in question is the first or last knot.
    /// </summary>
    AUTOCLOSED,
    /// <summary>
    /// Use the control points of the knots to define the shape of the curve.
    /// </summary>
    EXPLICIT
}
