/*
 * Shows a prompt whose text sprite is chosen by nextWeaponIndex. The prompt either hides itself or
 * records the matching weapon state and loads the weapon selection scene.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class alert_dialog : MonoBehaviour
{

	public Sprite[] txtSprites;

	private AnimationController.WeaponState mWeaponToAlertAbout;
	public int nextWeaponIndex;
	public GameObject imgDlgTxt;
	static Dictionary<string, int> dj;


	public AnimationController.WeaponState weaponToAlertAbout {
		get { return mWeaponToAlertAbout; }
		// Setting this refreshes the sprite, but the sprite comes from nextWeaponIndex, not from
		// the stored state.
		set {
			mWeaponToAlertAbout = value;
			switchDialogForWeapon ();
		}
	}


	// Use this for initialization
	void Start ()
	{
		switchDialogForWeapon ();
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	private void switchDialogForWeapon ()
	{
		// nextWeaponIndex must be a valid index for txtSprites here and for
		// WeaponUpgradeScript.weaponStates when btnGetIt is clicked.
		imgDlgTxt.GetComponent<Image> ().sprite = txtSprites [nextWeaponIndex];

	}

	public void onButtonClicked (string btnName)
	{
		switch (btnName) {
		case "btnNotNow":
			transform.gameObject.SetActive (false);
			break;

		case "btnGetIt":
			LevelSelectionScript.requiredWeaponState = WeaponUpgradeScript.weaponStates [nextWeaponIndex];
			SceneManager.LoadSceneAsync ("weaponSelect");
			break;
		}
	}
}
