// Stand-in for the input component of the first-person controller package (outside code): an empty
// MonoBehaviour, so that the game's scripts can find and disable it.
using UnityEngine;

/// <summary>
/// The first-person controller's input, on while the player may move.
/// </summary>
public class vp_FPInput : MonoBehaviour {
}
