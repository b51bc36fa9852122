using UnityEngine;

/// <summary>
/// Dresses the ninja in the texture of the equipped upgrade level.
/// </summary>
public class PlayerTextures : MonoBehaviour {

	public Renderer ninjaRenderer;
	public Texture[] textures;

	public void UpdateNinjaTextures () {
		ninjaRenderer.material.mainTexture = textures [PlayerPrefs.GetInt ("selected_upgrade_level")];
	}
}
