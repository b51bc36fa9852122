using UnityEngine;

/// <summary>
/// Holds the player whose weapon the HUD below it shows.
/// </summary>
public class WeaponSwitch : MonoBehaviour {

	public GameObject player;
}
