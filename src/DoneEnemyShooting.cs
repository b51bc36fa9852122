/*
 * Runs an enemy's melee sword attack. The sword's box colliders are enabled only during the middle
 * of an "attack"-tagged animation, and whoosh and voice sounds play in that window. Attacks start
 * through Animator booleans, and the sword moves between hand and holster when the player is seen
 * or lost. If a DoneEnemyShooting_pistol is on the same object, Shoot and drawOrHolster forward to
 * it, and Awake, Update and OnAnimatorIK return at once. The Animator layer read is 0 for
 * two-handed enemies and 1 otherwise.
 */
using UnityEngine;
using System.Collections;

public class DoneEnemyShooting : MonoBehaviour
{
	public float maximumDamage = 120f;	
	public float minimumDamage = 45f;		
	public AudioClip		weaponWhooshSound;		
	public AudioClip[]		attackVoices;
	public AudioClip		shotClip;		
	public float flashIntensity = 3f;
	public float fadeSpeed = 10f;
	public float hitPower = 10f;
	
	Animator anim;
	DoneHashIDs hash;
	public GameObject swordHand;
	public GameObject swordHolster;
	public GameObject swordLeftHand;
	SphereCollider col;
	public Transform	player;
	bool				shooting;
	public bool 		hasTwoHandedWapons;
	DoneEnemyShooting_pistol mShootingPistol;
	private AudioSource	whooshAudioSource;
	private AudioSource	voiceAudioSource;
	
	void Awake ()
	{
		mShootingPistol = GetComponent<DoneEnemyShooting_pistol>();
		if(mShootingPistol != null)
			return;
		
		anim = GetComponent<Animator>();
		col = GetComponent<SphereCollider>();	
		hash = GameObject.FindGameObjectWithTag("GameController").GetComponent<DoneHashIDs>();
		
		// One-handed enemies start with the hand sword hidden and the holstered one shown, while
		// two-handed enemies keep the hand sword visible.
		if(swordHand && !hasTwoHandedWapons)
			swordHand.GetComponent<MeshRenderer>().enabled = false;
		if(swordHolster)
			swordHolster.GetComponent<MeshRenderer>().enabled = true;
		swordHand.GetComponent<BoxCollider>().enabled = false;
		if(hasTwoHandedWapons)
			swordLeftHand.GetComponent<BoxCollider>().enabled = false;
	}
	
	
	void Update ()
	{
		if(mShootingPistol != null)
			return;
		
		// The two audio sources are added on the first Update so that the whoosh and the voice can
		// overlap, and each is checked with isPlaying so a sound is not restarted.
		if(whooshAudioSource == null)
			whooshAudioSource = gameObject.AddComponent<AudioSource>();
		if(voiceAudioSource == null)
			voiceAudioSource = gameObject.AddComponent<AudioSource>();
		
		whooshAudioSource.volume = 0.72f;
		voiceAudioSource.volume = 0.37f;
		AnimatorStateInfo info = anim.GetCurrentAnimatorStateInfo((hasTwoHandedWapons) ? 0:1);
		
		if(info.IsTag("attack"))
		{
			// The colliders can only hit between 25% and 75% of the clip, so at normalizedTime 0.5
			// they are on and at 0.8 they are off.
			if((info.normalizedTime >= 0.25f) && (info.normalizedTime <= 0.75f))
			{
				swordHand.GetComponent<BoxCollider>().enabled = true;
				// Sounds are tried only in the 0.30 to 0.40 slice of the swing.
				if(info.normalizedTime >= 0.30f && info.normalizedTime <= 0.40f)
				{
					//play whoosh sound
					if(weaponWhooshSound && ProfileManager.setttings.SoundVolume && !whooshAudioSource.isPlaying)
						whooshAudioSource.PlayOneShot(weaponWhooshSound);
					//play attack voice sound
					if((attackVoices.Length > 0) && !voiceAudioSource.isPlaying)
					{
						// The int overload of Random.Range excludes its upper bound, so the index
						// runs from 0 to Length minus 1.
						int rand = Random.Range(0, attackVoices.Length);
						if(ProfileManager.setttings.SoundVolume)
							voiceAudioSource.PlayOneShot(attackVoices[rand]);
					}
				}
				if(hasTwoHandedWapons)
					swordLeftHand.GetComponent<BoxCollider>().enabled = true;
			}
			else if(info.normalizedTime > 0.75f)
			{
				swordHand.GetComponent<BoxCollider>().enabled = false;
				if(hasTwoHandedWapons)
					swordLeftHand.GetComponent<BoxCollider>().enabled = false;
			}
		}
		else
		{
			swordHand.GetComponent<BoxCollider>().enabled = false;
			if(hasTwoHandedWapons)
				swordLeftHand.GetComponent<BoxCollider>().enabled = false;
		}
	}
	
	
	void OnAnimatorIK (int layerIndex)
	{
		if(mShootingPistol != null)
			return;
		
		float aimWeight = anim.GetFloat (hash.aimWeightFloat);
	}
	
	
	public void Shoot ()
	{
		if(mShootingPistol != null)
		{
			mShootingPistol.Shoot();
			return;
		}
		
		// attackenemy is set only when no attack state is playing, so repeated calls do not
		// restart a swing.
		AnimatorStateInfo info = anim.GetCurrentAnimatorStateInfo((hasTwoHandedWapons) ? 0:1);
		if(!info.IsTag("attack"))
			anim.SetBool("attackenemy", true);
	}
	
	
	void ShotEffects ()
	{

	}
	
	
	public void drawOrHolster (bool seenPlayer)
	{
		if(mShootingPistol != null)
		{
			mShootingPistol.drawOrHolster(seenPlayer);
			return;
		}
		
		if(seenPlayer)
		{
			if(!hasTwoHandedWapons && swordHand && !swordHand.GetComponent<MeshRenderer>().enabled)
				StartCoroutine(DrawHolster(0.3f, swordHand.GetComponent<MeshRenderer>(), swordHolster.GetComponent<MeshRenderer>()));
			anim.SetBool("PlayerInSight", true);
		}
		else
		{
			// Two-handed enemies keep PlayerInSight set here, since only the one-handed branch
			// clears it.
			anim.SetBool("attackenemy", false);
			if(!hasTwoHandedWapons)
			{
				if(swordHolster && !swordHolster.GetComponent<MeshRenderer>().enabled)
					StartCoroutine(DrawHolster(0.3f, swordHolster.GetComponent<MeshRenderer>(), swordHand.GetComponent<MeshRenderer>()));
				anim.SetBool("PlayerInSight", false);
			}
		}
	}
	
	
	/// <summary>
	/// Waits sec seconds, then shows on and hides off.
	/// </summary>
	IEnumerator DrawHolster (float sec, Renderer on, Renderer off)
	{
		yield return new WaitForSeconds(sec);
		on.enabled = true;
		off.enabled = false;
		yield return new WaitForSeconds(0f);
    }
}
