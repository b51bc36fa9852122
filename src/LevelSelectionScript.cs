using UnityEngine;

/// <summary>
/// The level selection, which the weapon alert tells what weapon the next level asks for.
/// </summary>
public class LevelSelectionScript : MonoBehaviour {

	public static AnimationController.WeaponState requiredWeaponState;
}
