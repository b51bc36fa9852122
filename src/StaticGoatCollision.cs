using UnityEngine;

public class StaticGoatCollision : MonoBehaviour {

	public AnimationClip dieAnimation;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Any contact from an object tagged "Goat" swaps in dieAnimation and plays it; repeated hits
	/// restart it.
	/// </summary>
	void OnCollisionEnter(Collision collision)
	{
		if(collision.transform.tag == "Goat")
		{
			this.GetComponent<Animation>().clip = dieAnimation;
			this.GetComponent<Animation>().Play();
		}
	}
}
