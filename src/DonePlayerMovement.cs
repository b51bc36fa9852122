using UnityEngine;

/// <summary>
/// The player's movement control, which the health script switches off.
/// </summary>
public class DonePlayerMovement : MonoBehaviour {
}
