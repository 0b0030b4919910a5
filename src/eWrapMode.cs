using UnityEngine;

/// <summary>
/// Defines what the Normalized Value represents when passed to the Curve.
/// If LOOP the normalized value is treated as percentage of the curve's length.
/// And if ONCE, the normalized value represents the number of the knot with a whole number
/// representing an actual knot and a float between knots.
/// </summary>
public enum eWrapMode
{
    /// <summary>
    /// ONCE is 0, so an unset field defaults to knot-index interpretation.
    /// </summary>
    ONCE,
    LOOP
}
