/*
 * Tracks a character's health: each hit subtracts its power, then either plays a brief blood
 * effect and hit reaction or hands death to AnimationController. Awake caches the Animator,
 * movement script and the hash and sighting components on the object tagged GameController, which
 * PlayerDying and PlayerDead use. updateNinjaHealth resets health and the child health bar from a
 * table.
 */
using UnityEngine;

public class DonePlayerHealth : MonoBehaviour {

	public float health = 100f;
	public float resetAfterDeathTime = 5f;
	/// <summary>
	/// Read by updateNinjaHealth, so only indices 0 to 4 are valid.
	/// </summary>
	public int[] ninjaHealths=new int[]{100,120,140,160,180};
	
	public AudioClip deathClip;
	
	
	
	
	private Animator anim;
	private DonePlayerMovement playerMovement;
	private DoneHashIDs hash;
	private DoneLastPlayerSighting lastPlayerSighting;
	private float timer;
	private bool playerDead;
	
	public GameObject healthBar;
	public GameObject Blood;
	
	void Awake() {
		anim = GetComponent<Animator>();
		playerMovement = GetComponent<DonePlayerMovement>();
		hash = GameObject.FindGameObjectWithTag("GameController").GetComponent<DoneHashIDs>();
		lastPlayerSighting = GameObject.FindGameObjectWithTag("GameController").GetComponent<DoneLastPlayerSighting>();
		
	}

	public void updateNinjaHealth(int index)
	{
		// The int entry becomes the float health, so index 2 gives 140.
		health = ninjaHealths[index];
		GetComponentInChildren<HealthBarManager>().resetProgress(ninjaHealths[index]);
	}
	
	void Update() {
	}
	
	void PlayerDying() {
		try {
			playerDead = true;
			anim.SetBool(hash.deadBool, playerDead);
			if (ProfileManager.setttings.SoundVolume) {
				AudioSource.PlayClipAtPoint(deathClip, transform.position);
			}
		} catch (System.Exception) {
		}
	}
	
	void PlayerDead () {
		try {
			// When the player is dead.
			// Reset the dying parameter.
			if (anim.GetCurrentAnimatorStateInfo(0).nameHash == hash.dyingState) {
				anim.SetBool(hash.deadBool, false);
			}
			
			// Set the speed parameter to 0.
			anim.SetFloat(hash.speedFloat, 0f);
			
			
			// Disable the movement.
			playerMovement.enabled = false;
			
			// Reset the last sighting position and stop the audio source.
			lastPlayerSighting.position = lastPlayerSighting.resetPosition;
			GetComponent<AudioSource>().Stop();
			
		} catch (System.Exception) {
		}
		
	}
	
	public void SetHealthActive(bool isActive) {
		// An unassigned health bar is skipped rather than activated.
		if (healthBar) {
			healthBar.SetActive(isActive);
		}
	}
	
	public void getHit(float hitPower)
	{
		health -= hitPower;
		SetHealthActive(true);
		
		
		// Reaching exactly zero also dies, so 10 health hit for 10 dies with no blood spawned.
		if (health <= 0f)
		{
			die();
		}
		else
		{
			// Blood appears 1.6 units above the pivot, is parented so it follows the character,
			// and is destroyed after 0.4 seconds.
			GameObject blood = Instantiate(Blood, gameObject.transform.position + Vector3.up*1.6f, gameObject.transform.rotation) as GameObject;
			blood.transform.SetParent(transform);
			Destroy(blood,0.4f);
			GetComponent<AnimationController>().TakeHit();
		}
	}
	/// <summary>
	/// Same as the other overload, but passes the collider on to TakeHit.
	/// </summary>
	public void getHit(float hitPower, Collider other)
	{
		health -= hitPower;
		SetHealthActive(true);
		
		
		
		if (health <= 0f)
		{
			die();
		}
		else
		{
			GameObject blood = Instantiate(Blood, gameObject.transform.position + Vector3.up*1.6f, gameObject.transform.rotation) as GameObject;
			blood.transform.SetParent(transform);
			Destroy(blood,0.4f);
			GetComponent<AnimationController>().TakeHit(other);
		}
	}
	
	
	void die()
	{
		// The bar is hidden before the death animation starts.
		SetHealthActive(false);
		Debug.Log(name + " Dead") ;
		GetComponent<AnimationController>().Die();
	}
	
	
}
