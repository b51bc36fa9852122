using UnityEngine;

/// <summary>
/// The XP price of each ninja upgrade level.
/// </summary>
public class XpPointScript : MonoBehaviour {

	public float[] XpPoints;
}
