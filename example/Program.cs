using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays the host's part for each scene: builds it, steps frames, taps what a player would and
/// prints what the scripts show.
/// </summary>
public static class Program {

	static void Title (string title) {
		Host.Reset ();
		Console.WriteLine ();
		Console.WriteLine ("== " + title);
	}

	static void Say (string line) {
		Console.WriteLine (string.Format (System.Globalization.CultureInfo.InvariantCulture, "[{0,5:F2}s] {1}", Time.time, line));
	}

	static void Intro () {
		Title ("Intro cutscene");
		ViewScene view = Scenes.Intro ();
		Animation tiger = view.Tiger.GetComponent<Animation> ();
		string playing = null;
		while (Host.scenesAsked.Count == 0) {
			Host.Step (0.1f);
			string now = tiger.IsPlaying ("Walk") ? "Walk" : tiger.IsPlaying ("Jump_Attack2") ? "Jump_Attack2" : tiger.IsPlaying ("Hiss2") ? "Hiss2" : "nothing";
			if (now != playing) {
				Say ("Tiger plays " + now);
			}
			playing = now;
		}
	}

	static void Hud (ammo_pannel panel, Button button) {
		Say (string.Format ("HUD {7}: panel {0} {1}, button pulse {2:F2}, XP {3}, time scale {4}, dialog {5}, store {6}", panel.amo_name.text, panel.amo_val_text.text,
			button.transform.localScale.x, ProfileManager.userProfile.Cash, Time.timeScale, panel.BuyArrowsDialog.activeSelf, StoreObject (panel).activeSelf, panel.transform.parent.gameObject.activeSelf));
	}

	static GameObject StoreObject (ammo_pannel panel) {
		return panel.BuyArrowsDialog.GetComponent<BuyArrowsDialog> ().storeObject;
	}

	static void Ammo (AnimationController.WeaponState weapon, int price) {
		Title ("Ammo panel, paid packs and store with the " + weapon);
		ProfileManager.init ();
		ProfileManager.userProfile.SelectedWeapon = (int)weapon;
		ammo_pannel panel = Scenes.Hud ();
		bool bow = weapon == AnimationController.WeaponState.Bow;
		Button button = bow ? panel.btn_amo_arrow : panel.btn_amo_shuriken;
		BuyArrowsDialog dialog = panel.BuyArrowsDialog.GetComponent<BuyArrowsDialog> ();
		for (int i = 0; i < 3; i++) {
			Host.Step (0.1f);
			Hud (panel, button);
		}
		Say ("XP set to " + price + "; the ammo button is tapped");
		ProfileManager.userProfile.Cash = price;
		panel.onButtonClicked (button);
		Host.Step (0.1f);
		Hud (panel, button);
		Say ("the ammo button is tapped with too little XP");
		panel.onButtonClicked (button);
		Host.Step (0.1f);
		Hud (panel, button);
		Say ("dialog mode " + dialog.mMode + ", arrows window " + dialog.arrowsWindow.activeSelf + ", knife window " + dialog.knifeWindow.activeSelf);
		Say ("a pack is bought");
		if (bow) {
			dialog.BuyArrowPack1 ();
		} else {
			dialog.BuyKnifePack1 ();
		}
		Say ("Store is tapped");
		dialog.BtnStore ();
		Host.Step (0.1f);
		StoreScene store = StoreObject (panel).GetComponent<StoreScene> ();
		Say ("store called from " + StoreScene.CallbackLevelName + ": XP " + store.XpText.text + ", Next " + store.nextButton.activeSelf + ", Remove Ads " + store.removeAdsButton.activeSelf);
		Say ("the 500 coin pack is bought");
		store.OnItemClickListener (1);
		Say ("Back is tapped");
		store.BackButtonClickListener ();
		Host.Step (0.1f);
		Hud (panel, button);
		Say ("the ammo button is tapped again, then Dismiss");
		panel.onButtonClicked (button);
		Host.Step (0.1f);
		dialog.BtnDissmiss ();
		Host.Step (0.1f);
		Hud (panel, button);
	}

	public static void Main () {
		Intro ();
		Ammo (AnimationController.WeaponState.Bow, 400);
		Ammo (AnimationController.WeaponState.Throwing_Kinfe, 200);
	}
}
