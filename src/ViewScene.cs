/*
 * Plays the intro scene: after five seconds the Tiger runs its jump attack and then hisses, and a
 * second later the panther sound plays if sound is enabled. Update loads GamePlay on the first
 * frame the Tiger's animation is no longer playing.
 */
using UnityEngine;
using System.Collections;

public class ViewScene : MonoBehaviour {

	// Use this for initialization
    public GameObject Tiger;
    public AudioClip pantherSound;
	void Start () {
	    ProfileManager.init();
		if(PlayerPrefs.GetInt(GameConstants.remove_Ads_Preference_Tag) != 1)
        {
        }
        
        StartCoroutine(delayJumpAttack());
        StartCoroutine(delayPantherSound());
	}
	
	// Update is called once per frame
	void Update () {

        // Checked every frame, so the scene change follows the first frame with no clip playing.
        if(!Tiger.GetComponent<Animation>().isPlaying)
        {
            Application.LoadLevel("GamePlay");
        }
	}

    IEnumerator delayJumpAttack()
    {
        yield return new WaitForSeconds(5);
        // PlayNow starts the jump at once; CompleteOthers queues the hiss to begin only after it
        // finishes.
        Tiger.GetComponent<Animation>().PlayQueued("Jump_Attack2", QueueMode.PlayNow);
        Tiger.GetComponent<Animation>().PlayQueued("Hiss2", QueueMode.CompleteOthers);
    }

    IEnumerator delayPantherSound()
    {
        yield return new WaitForSeconds(6);

        if(ProfileManager.setttings.SoundVolume)
            Camera.main.GetComponent<AudioSource>().PlayOneShot(pantherSound);

    }
}
