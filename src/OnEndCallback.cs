using UnityEngine;

/// <summary>
/// Declares OnEndCallback, a delegate type taking no arguments and returning nothing.
/// </summary>
public delegate void OnEndCallback();
