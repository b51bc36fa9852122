using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene's objects and wires their fields as the scene file would. Every object starts
/// inactive; Show activates it once it is wired, as a loaded scene does.
/// </summary>
public static class Scenes {

	public static GameObject Obj (string name, Transform parent = null, string tag = "Untagged") {
		GameObject o = new GameObject (name);
		o.tag = tag;
		if (parent) {
			o.transform.SetParent (parent);
		} else {
			o.SetActive (false);
		}
		return o;
	}

	public static T Add<T> (string name, Transform parent = null) where T : Component, new() {
		return Obj (name, parent).AddComponent<T> ();
	}

	public static T Show<T> (T c) where T : Component {
		c.gameObject.SetActive (true);
		return c;
	}

	public static AnimationClip Clip (Animation anim, string name, float length) {
		AnimationClip clip = new AnimationClip { name = name, length = length };
		anim.AddClip (clip, name);
		return clip;
	}

	public static AudioSource MainCamera () {
		GameObject cam = Obj ("Main Camera", null, "MainCamera");
		cam.AddComponent<Camera> ();
		return Show (cam.AddComponent<AudioSource> ());
	}

	// Intro cutscene: Tiger plays its first clip as the scene starts.
	public static ViewScene Intro () {
		MainCamera ();
		Animation tiger = Show (Add<Animation> ("Tiger"));
		Clip (tiger, "Walk", 6f);
		Clip (tiger, "Jump_Attack2", 1.5f);
		Clip (tiger, "Hiss2", 2f);
		tiger.Play ("Walk");
		ViewScene view = Add<ViewScene> ("ViewScene");
		view.Tiger = tiger.gameObject;
		view.pantherSound = new AudioClip { name = "panther", length = 2f };
		return Show (view);
	}

	public static StoreScene Store (GameObject mobileUI) {
		StoreScene store = Add<StoreScene> ("Store");
		store.backButton = Obj ("Back", store.transform);
		store.nextButton = Obj ("Next", store.transform);
		store.removeAdsButton = Obj ("RemoveAds", store.transform);
		store.XpText = Add<Text> ("XpText", store.transform);
		store.clickSound = new AudioClip { name = "click", length = 0.1f };
		store.mobileUIObject = mobileUI;
		return store;
	}

	// Gameplay HUD: the ammo panel under the Mobile_ui object that holds the player, the paid pack
	// dialog and the store, both hidden.
	public static ammo_pannel Hud () {
		MainCamera ();
		AnimationController player = Show (Add<AnimationController> ("Player"));
		GameObject ui = Obj ("Mobile_ui");
		ui.AddComponent<WeaponSwitch> ().player = player.gameObject;
		ammo_pannel panel = Add<ammo_pannel> ("AmmoPanel", ui.transform);
		panel.amo_val_text = Add<Text> ("AmmoCount", panel.transform);
		panel.amo_name = Add<Text> ("AmmoName", panel.transform);
		panel.btn_amo_arrow = Add<Button> ("BtnArrow", panel.transform);
		panel.btn_amo_shuriken = Add<Button> ("BtnShuriken", panel.transform);
		BuyArrowsDialog dialog = Add<BuyArrowsDialog> ("BuyArrowsDialog");
		dialog.arrowsWindow = Obj ("ArrowsWindow", dialog.transform);
		dialog.knifeWindow = Obj ("KnifeWindow", dialog.transform);
		dialog.storeObject = Store (ui).gameObject;
		panel.BuyArrowsDialog = dialog.gameObject;
		ui.SetActive (true);
		return panel;
	}
}
