using UnityEngine;

/// <summary>
/// The weapons to unlock, in the order of the weapon alert's sprites.
/// </summary>
public class WeaponUpgradeScript : MonoBehaviour {

	public static AnimationController.WeaponState[] weaponStates = {
		AnimationController.WeaponState.Bow,
		AnimationController.WeaponState.Throwing_Kinfe
	};
}
