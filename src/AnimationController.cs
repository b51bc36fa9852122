using UnityEngine;

/// <summary>
/// The fighter's animation: the weapon in hand, the hit reaction and death. A weapon's trigger
/// hands its hitPower to the fighter's health.
/// </summary>
public class AnimationController : MonoBehaviour {

	public enum WeaponState {
		Sword = 0,
		Bow,
		Throwing_Kinfe
	}
	public WeaponState weaponState;

	Animator anim;

	void Awake () {
		ProfileManager.init ();
		weaponState = (WeaponState)ProfileManager.userProfile.SelectedWeapon;
		anim = GetComponent<Animator> ();
	}

	void OnTriggerEnter (Collider other) {
		EnemyWeaponHitPower weapon = other.GetComponent<EnemyWeaponHitPower> ();
		if (weapon) {
			GetComponent<DonePlayerHealth> ().getHit (weapon.hitPower, other);
		}
	}

	public void TakeHit () {
		anim.SetBool ("Hit", true);
	}

	/// <summary>
	/// Turns to face the attacker, then reacts.
	/// </summary>
	public void TakeHit (Collider other) {
		transform.LookAt (new Vector3 (other.transform.position.x, transform.position.y, other.transform.position.z));
		TakeHit ();
	}

	public void Die () {
		anim.SetBool (GameObject.FindGameObjectWithTag ("GameController").GetComponent<DoneHashIDs> ().deadBool, true);
	}
}
