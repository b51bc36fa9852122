using UnityEngine;

/// <summary>
/// Pistol attack of an enemy, to which DoneEnemyShooting hands its calls: a shot hits the player
/// harder the nearer it stands, from maximumDamage down to minimumDamage at the sight range.
/// </summary>
public class DoneEnemyShooting_pistol : MonoBehaviour {

	DoneEnemyShooting shooting;
	DoneEnemySight sight;
	Animator anim;

	void Awake () {
		shooting = GetComponent<DoneEnemyShooting> ();
		sight = GetComponent<DoneEnemySight> ();
		anim = GetComponent<Animator> ();
	}

	public void Shoot () {
		float distance = Vector3.Distance (transform.position, shooting.player.position);
		float damage = Mathf.Lerp (shooting.maximumDamage, shooting.minimumDamage, distance / sight.lengthOfSightRange);
		if (shooting.shotClip && ProfileManager.setttings.SoundVolume) {
			AudioSource.PlayClipAtPoint (shooting.shotClip, transform.position);
		}
		shooting.player.GetComponent<DonePlayerHealth> ().getHit (damage);
	}

	public void drawOrHolster (bool seenPlayer) {
		anim.SetBool ("PlayerInSight", seenPlayer);
	}
}
