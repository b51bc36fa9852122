using UnityEngine;

/// <summary>
/// The wolf player's control, which the soldier switches off when it shoots.
/// </summary>
public class Gorrila : MonoBehaviour {
}
