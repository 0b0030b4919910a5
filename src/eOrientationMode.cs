using UnityEngine;

/// <summary>
/// NODE is 0, so an unset field defaults to node orientation.
/// </summary>
public enum eOrientationMode
{
    /// <summary>
    /// Automatically generate the orientation from the curve rotation and knot rotation.
    /// </summary>
    NODE,
    /// <summary>
    /// Automatically generate the orientation from the curve rotation and the results of GetOrientationOnSpline( float normalisedT ).
    /// </summary>
    TANGENT
}
