using UnityEngine;

public class EnemyWeaponHitPower : MonoBehaviour
{
	/// <summary>
	/// Health taken from a fighter per hit; default 10.
	/// </summary>
	public float hitPower = 10.0f;
	// Use this for initialization
	void Start ()
	{
	
	}
	// Update is called once per frame
	void Update ()
	{
	
	}
}
