using UnityEngine;

/// <summary>
/// Where any enemy last sighted the player; resetPosition, far off the level, means nowhere.
/// </summary>
public class DoneLastPlayerSighting : MonoBehaviour {

	public Vector3 position = new Vector3 (1000f, 1000f, 1000f);
	public Vector3 resetPosition = new Vector3 (1000f, 1000f, 1000f);
}
