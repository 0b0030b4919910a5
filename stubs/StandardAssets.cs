// Stand-in for the engine's standard first-person controller assets (FPSController,
// FPSInputController). The game's scripts only switch them off and on, so they do nothing more.
using UnityEngine;

public class FPSController : MonoBehaviour
{
}

public class FPSInputController : MonoBehaviour
{
}
