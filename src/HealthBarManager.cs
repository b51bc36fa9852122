using UnityEngine;

/// <summary>
/// The fighter's health bar, a child of the fighter: its width is the health's share of the full value.
/// </summary>
public class HealthBarManager : MonoBehaviour {

	public float fullValue = 100f;
	DonePlayerHealth fighter;

	public void resetProgress (int value) {
		fullValue = value;
		Update ();
	}

	void Update () {
		if (!fighter) {
			fighter = transform.parent.GetComponent<DonePlayerHealth> ();
		}
		transform.localScale = new Vector3 (Mathf.Clamp01 (fighter.health / fullValue), 1f, 1f);
	}
}
