/*
 * Builds the objects each scene needs and assigns the fields its scripts read. Obj, Add, Show and
 * Clip are the building blocks that each per-scene builder combines, and each builder returns the
 * component that Program drives. Children are parented under an inactive root and the root is
 * shown only after wiring. In this way each script's Awake, which the engine defers until the
 * object is active, finds every sibling component and field already in place. Some objects, such
 * as the store, the dialogs and the not-enough dialog, are left inactive for the scripts to open.
 * Other scripts look up the Main Camera and the GameController by their tags.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene's objects and wires their fields as the scene file would. Every object starts
/// inactive; Show activates it once it is wired, as a loaded scene does.
/// </summary>
public static class Scenes {

	/// <summary>
	/// A child inherits its parent's active state, so only a root is switched off here; everything
	/// built under a root stays hidden until that root is shown.
	/// </summary>
	public static GameObject Obj (string name, Transform parent = null, string tag = "Untagged") {
		GameObject o = new GameObject (name);
		o.tag = tag;
		// Unity's Object-to-bool conversion treats a missing parent as false.
		if (parent) {
			o.transform.SetParent (parent);
		} else {
			o.SetActive (false);
		}
		return o;
	}

	/// <summary>
	/// Because Obj starts a root inactive, a component added with no parent stays dormant until it
	/// is passed to Show.
	/// </summary>
	public static T Add<T> (string name, Transform parent = null) where T : Component, new() {
		return Obj (name, parent).AddComponent<T> ();
	}

	public static T Show<T> (T c) where T : Component {
		// Activating the object wakes every component on it, not only c, and the same component is
		// returned so that calls can be chained.
		c.gameObject.SetActive (true);
		return c;
	}

	public static AnimationClip Clip (Animation anim, string name, float length) {
		// The clip is registered under its own name so that Play and IsPlaying can find it by that
		// name, and its length sets how long it plays.
		AnimationClip clip = new AnimationClip { name = name, length = length };
		anim.AddClip (clip, name);
		return clip;
	}

	public static AudioSource MainCamera () {
		GameObject cam = Obj ("Main Camera", null, "MainCamera");
		cam.AddComponent<Camera> ();
		// Showing the AudioSource activates the whole camera object, Camera included.
		return Show (cam.AddComponent<AudioSource> ());
	}

	// Intro cutscene: Tiger plays its first clip as the scene starts.
	public static ViewScene Intro () {
		MainCamera ();
		// The tiger is shown and Walk started before ViewScene exists, so the cutscene script
		// finds Walk already playing when it wakes.
		Animation tiger = Show (Add<Animation> ("Tiger"));
		Clip (tiger, "Walk", 6f);
		Clip (tiger, "Jump_Attack2", 1.5f);
		Clip (tiger, "Hiss2", 2f);
		tiger.Play ("Walk");
		// The view stays inactive while Tiger and the panther sound are assigned, then Show wakes
		// it with both set.
		ViewScene view = Add<ViewScene> ("ViewScene");
		view.Tiger = tiger.gameObject;
		view.pantherSound = new AudioClip { name = "panther", length = 2f };
		return Show (view);
	}

	public static StoreScene Store (GameObject mobileUI) {
		// The store is returned inactive; its buttons and XP text are children, so they appear
		// only when something activates the store.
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
		// The player is shown first so that AnimationController.Awake reads the weapon Program
		// selected before the HUD exists.
		AnimationController player = Show (Add<AnimationController> ("Player"));
		GameObject ui = Obj ("Mobile_ui");
		ui.AddComponent<WeaponSwitch> ().player = player.gameObject;
		// The panel is a child of Mobile_ui, so it wakes only when ui is activated below, after
		// every panel field is set.
		ammo_pannel panel = Add<ammo_pannel> ("AmmoPanel", ui.transform);
		panel.amo_val_text = Add<Text> ("AmmoCount", panel.transform);
		panel.amo_name = Add<Text> ("AmmoName", panel.transform);
		panel.btn_amo_arrow = Add<Button> ("BtnArrow", panel.transform);
		panel.btn_amo_shuriken = Add<Button> ("BtnShuriken", panel.transform);
		BuyArrowsDialog dialog = Add<BuyArrowsDialog> ("BuyArrowsDialog");
		dialog.arrowsWindow = Obj ("ArrowsWindow", dialog.transform);
		dialog.knifeWindow = Obj ("KnifeWindow", dialog.transform);
		// The store is given the Mobile_ui object as its mobile UI, the same one that holds the
		// panel.
		dialog.storeObject = Store (ui).gameObject;
		panel.BuyArrowsDialog = dialog.gameObject;
		// The dialog and the store are roots left inactive, so only the Mobile_ui tree is live at
		// first.
		ui.SetActive (true);
		return panel;
	}

	public static DialogButton Button (string name, Transform parent) {
		DialogButton b = Add<DialogButton> (name, parent);
		// The SpriteRenderer starts with no sprite; one appears only after Normal or Selected is
		// called.
		b.gameObject.AddComponent<SpriteRenderer> ();
		b.normalSprite = new Sprite { name = name + " normal" };
		b.selectedSprite = new Sprite { name = name + " selected" };
		return b;
	}

	// Upgrade hint dialog, hidden until the hint button in the level is tapped.
	public static UpgradeHintDialogScript UpgradeHint (out GameObject hintButton) {
		MainCamera ();
		hintButton = Obj ("UpgradeHintButton");
		// The hint button and the Mobile_ui object are activated at once, unlike the dialog, which
		// waits until its wiring is done.
		hintButton.SetActive (true);
		GameObject ui = Obj ("Mobile_ui");
		ui.SetActive (true);
		UpgradeHintDialogScript d = Add<UpgradeHintDialogScript> ("UpgradeHintDialog");
		d.BuyButton = Button ("Buy", d.transform);
		d.DismissButton = Button ("Dismiss", d.transform);
		d.EquipButton = Button ("Equip", d.transform);
		d.XpText = Add<TextMesh> ("XpText", d.transform);
		d.TotalXpText = Add<TextMesh> ("TotalXpText", d.transform);
		d.UpdateLabelObject = Obj ("UpdateLabel", d.transform);
		d.selectedNinjaSprite = Add<SpriteRenderer> ("NinjaSprite", d.transform).gameObject;
		d.xpPointScript = Add<XpPointScript> ("XpPoints", d.transform);
		// Five entries each in XpPoints, ninjaSprites and textures line up by upgrade level, so
		// PlayerTextures indexing by selected_upgrade_level needs that value in 0 to 4.
		d.xpPointScript.XpPoints = new float[] { 0f, 1000f, 2000f, 3000f, 4000f };
		// The ninja is shown on its own before the dialog, so its object is awake while the dialog
		// is still hidden.
		d.playerTextureScript = Show (Add<PlayerTextures> ("Ninja"));
		d.playerTextureScript.ninjaRenderer = d.playerTextureScript.gameObject.AddComponent<MeshRenderer> ();
		d.ninjaSprites = new Sprite[5];
		d.playerTextureScript.textures = new Texture[5];
		for (int i = 0; i < 5; i++) {
			d.ninjaSprites [i] = new Sprite { name = "ninja" + i };
			d.playerTextureScript.textures [i] = new Texture { name = "ninja texture " + i };
		}
		// The not-enough dialog is a root and starts inactive, with its two buttons as children.
		d.NotEnoughDialog = Obj ("NotEnoughDialog");
		d.dialog_dismissButton = Button ("NotEnoughDismiss", d.NotEnoughDialog.transform);
		d.dialog_moreXpButton = Button ("More", d.NotEnoughDialog.transform);
		d.StoreSceneObject = Store (ui).gameObject;
		return Show (d);
	}

	public static alert_dialog Alert (int nextWeaponIndex) {
		alert_dialog a = Add<alert_dialog> ("AlertDialog");
		// Two text sprites, at index 0 and index 1, are available for nextWeaponIndex.
		a.txtSprites = new Sprite[] { new Sprite { name = "get the bow" }, new Sprite { name = "get the knives" } };
		a.nextWeaponIndex = nextWeaponIndex;
		a.imgDlgTxt = Add<Image> ("DialogText", a.transform).gameObject;
		return Show (a);
	}

	public static Tutorial Tutorial () {
		Tutorial t = Add<Tutorial> ("Tutorial");
		t.tutorialBackground = Obj ("Background", t.transform).transform;
		t.hintIcon = Obj ("HintIcon", t.transform).transform;
		t.hintHandTexture = Obj ("HintHand", t.transform).transform;
		t.hintJoystickObject = Obj ("HintJoystick", t.transform).transform;
		t.tutorialText = Add<Text> ("TutorialText", t.transform);
		t.hintHandText = Add<Text> ("HintHandText", t.transform);
		// Both hide calls run while the tutorial is still inactive, so it is shown with its hints
		// already hidden.
		t.HideHandTutorial ();
		t.HideJoystickTutorial ();
		return Show (t);
	}

	// The fighter, with the GameController that the enemies and its health find by tag.
	public static DonePlayerHealth Fighter (Vector3 at) {
		// The GameController is tagged so that AnimationController.Die can find it with
		// FindGameObjectWithTag, and it is activated at once so that DoneHashIDs.Awake has filled
		// its hashes before the fighter's scripts use them.
		GameObject gc = Obj ("GameController", null, "GameController");
		gc.AddComponent<DoneHashIDs> ();
		gc.AddComponent<DoneLastPlayerSighting> ();
		gc.SetActive (true);
		GameObject p = Obj ("Player", null, "Player");
		p.transform.position = at;
		BoxCollider body = p.AddComponent<BoxCollider> ();
		// A 1 x 2 x 1 box centred one unit up spans from the feet at y 0 to y 2.
		body.center = Vector3.up;
		body.size = new Vector3 (1f, 2f, 1f);
		p.AddComponent<Animator> ();
		p.AddComponent<DonePlayerMovement> ();
		p.AddComponent<AnimationController> ();
		DonePlayerHealth health = p.AddComponent<DonePlayerHealth> ();
		// Blood is a separate root that is activated right away; the health bar is a child
		// switched off until Program turns it on.
		health.Blood = Obj ("Blood");
		health.Blood.SetActive (true);
		// The bar must be a child of the fighter because HealthBarManager.Update looks up
		// DonePlayerHealth on its transform's parent.
		health.healthBar = Add<HealthBarManager> ("HealthBar", p.transform).gameObject;
		health.healthBar.SetActive (false);
		return Show (health);
	}

	// An enemy at its post facing +z, with a hearing trigger, a sword in hand and one holstered;
	// with a pistol it shoots instead.
	public static DoneEnemyShooting Enemy (string name, Vector3 at, DonePlayerHealth player, bool pistol, bool twoHanded = false) {
		// The enemy object stays inactive while its components are added, so the pistol script's
		// Awake, which looks up DoneEnemyShooting and DoneEnemySight, runs only after both exist.
		GameObject e = Obj (name);
		e.transform.position = at;
		e.AddComponent<NavMeshAgent> ();
		e.AddComponent<SphereCollider> ().radius = 5f;
		e.AddComponent<Animator> ();
		if (pistol) {
			e.AddComponent<DoneEnemyShooting_pistol> ();
		}
		e.AddComponent<DoneEnemySight> ().player = player.gameObject;
		DoneEnemyShooting enemy = e.AddComponent<DoneEnemyShooting> ();
		enemy.player = player.transform;
		enemy.shotClip = new AudioClip { name = "pistol shot" };
		enemy.weaponWhooshSound = new AudioClip { name = "whoosh", length = 0.2f };
		enemy.attackVoices = new AudioClip[] { new AudioClip { name = "shout", length = 0.5f } };
		enemy.swordHand = Obj ("SwordHand", e.transform);
		// The sword sits half a unit right of and ahead of the enemy, one unit up; its
		// EnemyWeaponHitPower is what makes AnimationController.OnTriggerEnter count a touch as a
		// hit.
		enemy.swordHand.transform.localPosition = new Vector3 (0.5f, 1f, 0.5f);
		enemy.swordHand.AddComponent<MeshRenderer> ();
		enemy.swordHand.AddComponent<BoxCollider> ().size = new Vector3 (0.1f, 0.1f, 1f);
		enemy.swordHand.AddComponent<EnemyWeaponHitPower> ();
		enemy.swordHolster = Obj ("SwordHolster", e.transform);
		enemy.swordHolster.AddComponent<MeshRenderer> ();
		if (twoHanded) {
			// A second sword collider is added only for two-handed enemies, together with the flag
			// that tells DoneEnemyShooting to use it.
			enemy.hasTwoHandedWapons = true;
			enemy.swordLeftHand = Obj ("SwordLeftHand", e.transform);
			enemy.swordLeftHand.AddComponent<BoxCollider> ();
		}
		return Show (enemy);
	}

	public static SmoothFollowCSharpDeer FollowCamera (Transform target) {
		SmoothFollowCSharpDeer cam = Add<SmoothFollowCSharpDeer> ("FollowCamera");
		cam.target = target;
		// The camera moves its own transform.
		cam.CameraObject = cam.transform;
		return Show (cam);
	}

	// A soldier at the origin with its gun and the two cameras; the wolf player stands at wolfAt.
	public static Soldier_Fire Soldier (Vector3 wolfAt) {
		Soldier_Fire s = Add<Soldier_Fire> ("Soldier");
		s.gameObject.AddComponent<AudioSource> ().clip = new AudioClip { name = "gunshot" };
		Clip (s.gameObject.AddComponent<Animation> (), "FireReady_squat", 1f);
		Animation wolf = Add<Animation> ("Wolf");
		wolf.transform.position = wolfAt;
		Clip (wolf, "Run", 1f);
		Clip (wolf, "2LegsDeath", 1f);
		wolf.gameObject.AddComponent<Gorrila> ();
		// The wolf object serves as both Wolf_ and player, and its transform fills all three
		// transform fields.
		s.Wolf_ = s.player = Show (wolf).gameObject;
		s.Wolf_Player = s.wolf_mesh = s.bulet_move_to = wolf.transform;
		// The bullet object is active but its renderer is off, so it exists without being drawn.
		s.actual_Bulet = Show (Add<MeshRenderer> ("Bullet")).gameObject;
		s.actual_Bulet.GetComponent<Renderer> ().enabled = false;
		s.cube = Obj ("Muzzle", s.transform);
		s.cam1 = Show (Add<Camera> ("Cam1"));
		s.cam2 = Show (Add<Camera> ("Cam2"));
		// Only cam1 starts enabled.
		s.cam2.enabled = false;
		return Show (s);
	}

	public static StaticGoatCollision StaticGoat () {
		StaticGoatCollision g = Add<StaticGoatCollision> ("StaticGoat");
		// The Die clip is kept as dieAnimation as well as registered on the animation.
		g.dieAnimation = Clip (g.gameObject.AddComponent<Animation> (), "Die", 1f);
		return Show (g);
	}

	// What touches a body: the collider of an object with the tag given.
	public static Collision Contact (string tag) {
		BoxCollider c = Add<BoxCollider> (tag);
		// Setting a component's tag sets its object's tag, so the collision's collider carries the
		// tag being tested for.
		c.tag = tag;
		return new Collision { collider = Show (c) };
	}
}
