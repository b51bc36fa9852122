/*
 * Displays the ammo count of the player's selected weapon and lets the player buy ten more with
 * in-game cash, opening the purchase dialog when cash is short. It finds the player through the
 * parent WeaponSwitch. It refreshes its labels and buttons every frame from the player's weapon
 * state and the profile, and hides itself for any weapon other than bow or throwing knife.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class ammo_pannel : MonoBehaviour
{
	public GameObject BuyArrowsDialog;
	public Text amo_val_text;
	public Text amo_name;
	public Button btn_amo_arrow;
	public Button btn_amo_shuriken;
	GameObject player;
	AnimationController Playercontroller;
	public GameObject NotEnoughXPDialog;
	

	// Use this for initialization
	void Start ()
	{
		ProfileManager.init ();
        player = transform.parent.GetComponent<WeaponSwitch>().player;
		Playercontroller = player.GetComponent<AnimationController> ();
	}

	/// <summary>
	/// The player lookup is repeated here because Unity calls OnEnable before Start on first
	/// activation.
	/// </summary>
	void OnEnable ()
	{
		if (!player) {
			player = transform.parent.GetComponent<WeaponSwitch> ().player;
		}
		if (!Playercontroller) {
			Playercontroller = player.GetComponent<AnimationController> ();
		}
		updateUI ();
	}

	private void updateUI ()
	{

		if (Playercontroller.weaponState == AnimationController.WeaponState.Bow) {

			amo_val_text.text = "" + ProfileManager.userProfile.WeaponProfile [ProfileManager.userProfile.SelectedWeapon].Count;
			amo_name.text = "Arrows";
			btn_amo_arrow.gameObject.SetActive (true);
			btn_amo_shuriken.gameObject.SetActive (false);

			// With no arrows left, the buy button pulses between normal size and 1.15 scale every
			// 0.3 seconds. Otherwise the tween is stopped and the scale is reset, so it does not
			// stay mid-pulse.
			if (ProfileManager.userProfile.WeaponProfile [ProfileManager.userProfile.SelectedWeapon].Count < 1) {
				iTween.ScaleTo (btn_amo_arrow.gameObject, iTween.Hash ("x", 1.15f, "y", 1.15f, "time", 0.3f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
			} else {
				iTween.Stop (btn_amo_arrow.gameObject);
				btn_amo_arrow.transform.localScale = Vector3.one;

			}
		} else if (Playercontroller.weaponState == AnimationController.WeaponState.Throwing_Kinfe) {

			amo_val_text.text = "" + ProfileManager.userProfile.WeaponProfile [ProfileManager.userProfile.SelectedWeapon].Count;
			amo_name.text = "Knifes";
			btn_amo_arrow.gameObject.SetActive (false);
			btn_amo_shuriken.gameObject.SetActive (true);

			if (ProfileManager.userProfile.WeaponProfile [ProfileManager.userProfile.SelectedWeapon].Count < 1) {
				iTween.ScaleTo (btn_amo_shuriken.gameObject, iTween.Hash ("x", 1.15f, "y", 1.15f, "time", 0.3f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
			} else {
				iTween.Stop (btn_amo_shuriken.gameObject);
				btn_amo_shuriken.transform.localScale = Vector3.one;
			}
		}else{

			// Any other weapon state has no buyable ammo, so the panel hides itself.
			this.gameObject.SetActive (false);

		}
	}

	// Update is called once per frame
	void Update ()
	{

		updateUI ();
	}

	/// <summary>
	/// Buttons are matched by GameObject name, and the two checks run independently.
	/// </summary>
	public void onButtonClicked (Button btn)
	{
		int intcash = ProfileManager.userProfile.Cash;

		if (btn.name == btn_amo_arrow.name) {
			int intprice = 400;
			int intcount = 10;
			// A purchase is allowed when cash covers the price: with 450 cash, 400 is deducted,
			// leaving 50, and the count rises by 10. With 390 cash, the dialog opens in arrows
			// mode instead.
			if (intcash - intprice >= 0) {
				ProfileManager.userProfile.Cash = (intcash - intprice);
				ProfileManager.userProfile.WeaponProfile [ProfileManager.userProfile.SelectedWeapon].Count += intcount;
				amo_val_text.text = "" + ProfileManager.userProfile.WeaponProfile [ProfileManager.userProfile.SelectedWeapon].Count;
			} else {

				// mMode is set before activation because the dialog reads it in OnEnable.
				BuyArrowsDialog.GetComponent<BuyArrowsDialog> ().mMode = global::BuyArrowsDialog.BuyDialogMode.Mode_Arrows;
				BuyArrowsDialog.SetActive (true);
			}
		}
		if (btn.name == btn_amo_shuriken.name) {
			// Knives cost half as much as arrows for the same 10 units.
			int intprice = 200;
			int intcount = 10;
			if (intcash - intprice >= 0) {
				ProfileManager.userProfile.Cash = (intcash - intprice);
				ProfileManager.userProfile.WeaponProfile [ProfileManager.userProfile.SelectedWeapon].Count += intcount;
				amo_val_text.text = "" + ProfileManager.userProfile.WeaponProfile [ProfileManager.userProfile.SelectedWeapon].Count;
			} else {
				BuyArrowsDialog.GetComponent<BuyArrowsDialog> ().mMode = global::BuyArrowsDialog.BuyDialogMode.Mode_Knifes;
				BuyArrowsDialog.SetActive (true);
			}
		}
	}
}
