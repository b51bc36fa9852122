/*
 * Runs a soldier's one-time shot at the wolf. Each frame, Update measures the distance to Wolf_
 * and starts a delayShot coroutine while the wolf is within radius_player and not running. A shot
 * that completes plays the firing effects and marks chek so no later shot fires, then
 * DelayGameOver saves a game-over flag and loads the "Game Over" scene. A collision with a
 * "Goat"-tagged collider switches rendering from cam1 to cam2.
 */
using UnityEngine;
using System.Collections;

public class Soldier_Fire : MonoBehaviour {

	public GameObject actual_Bulet;
	public GameObject cube;
	public Transform Wolf_Player;
	public GameObject Wolf_;
	public float chek;
	private float distance_player;
	public Transform wolf_mesh;
	public GameObject player;
	public float radius_player=5.0f;
	public Camera cam1;
	public Camera cam2;
	public int Colision_Chek;
	public int death_chek;
	public GameObject blood;
	public Transform bulet_move_to;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		distance_player = Vector3.Distance(this.gameObject.transform.position , Wolf_.gameObject.transform.position);
		// Evaluated every frame, so a new delayShot() coroutine starts on every frame the condition
		// holds.
		if((distance_player < radius_player) && !Wolf_.GetComponent<Animation>().IsPlaying("Run"))
		{
			StartCoroutine("delayShot");
		}
		else 
		{
			// Stopping by name halts every delayShot started by name on this behaviour, so a shot
			// fires only if the condition holds for the full two seconds.
			StopCoroutine("delayShot");
		}
	}
	
	void OnCollisionEnter(Collision collision)
	{
		if(collision.collider.tag == "Goat")
		{
			Debug.Log("okkkkkkkkkkkk");
			cam2.enabled = true;
			cam1.enabled = false;
		}
	}

	void OnCollisionExit(Collision colision)
	{
	}

	IEnumerator delayShot()
	{
		yield return new WaitForSeconds(2.0f);
		// chek becomes 1 after the first shot, so every later delayShot() coroutine does nothing.
		if(chek==0)
		{
			this.GetComponent<AudioSource>().Play();
			this.gameObject.GetComponent<Animation>().Play("FireReady_squat");
			// Disabling the player's Gorrila component stops that script's own updates, so nothing
			// it drives runs while the shot plays.
			player.GetComponent<Gorrila>().enabled = false;
			this.gameObject.transform.LookAt(wolf_mesh);

			GameObject bulet = (GameObject)Instantiate (actual_Bulet, cube.transform.position, cube.transform.rotation);
			bulet.GetComponent<Renderer>().enabled = true;
			// The bullet moves linearly to bulet_move_to over 0.5 seconds and is destroyed one
			// second after spawning.
			iTween.MoveTo(bulet ,iTween.Hash("position",bulet_move_to.position, "EaseType","linear","time", 0.5f));
			chek = 1.0f;
			Wolf_.GetComponent<Animation>().Play("2LegsDeath");

			// The slowdown also stretches DelayGameOver's wait: two scaled seconds at 0.7 take
			// about 2.86 real seconds.
			Time.timeScale = 0.7f;

			Object.Destroy (bulet, 1f);
			StartCoroutine(DelayGameOver());
		}
	}
	IEnumerator DelayGameOver()
	{
		yield return new WaitForSeconds (2);
		// Time scale goes back to 1 before the scene load, so the next scene does not start
		// slowed.
		Time.timeScale = 1;
		PlayerPrefs.SetString ("GameOver", "over");
		PlayerPrefs.Save ();
		GameConstants.isGameOver = true;
		Application.LoadLevel("Game Over");
	}
}
