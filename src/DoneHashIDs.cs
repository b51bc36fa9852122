using UnityEngine;

/// <summary>
/// Hashes of the Animator states and parameters that the enemy and health scripts compare.
/// </summary>
public class DoneHashIDs : MonoBehaviour {

	public int aimWeightFloat;
	public int locomotionState;
	public int shoutState;
	public int deadBool;
	public int dyingState;
	public int speedFloat;

	void Awake () {
		locomotionState = Animator.StringToHash ("Base Layer.Locomotion");
		shoutState = Animator.StringToHash ("Shouting.Shout");
		dyingState = Animator.StringToHash ("Base Layer.Dying");
		deadBool = Animator.StringToHash ("Dead");
		speedFloat = Animator.StringToHash ("Speed");
		aimWeightFloat = Animator.StringToHash ("AimWeight");
	}
}
