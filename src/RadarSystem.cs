using UnityEngine;

/// <summary>
/// The other scripts only switch it off and on or look it up.
/// </summary>
public class RadarSystem : MonoBehaviour
{
}
