/*
 * Runs a fixed series of scripted scenes from Main, in order. Each section calls Title, builds its
 * objects through Scenes, and advances simulated time with Host.Step. It then calls the handlers a
 * player's taps, hits or key presses would reach and prints the resulting state through Say,
 * stamped with Time.time. ProfileManager's statics, PlayerPrefs keys and static fields such as
 * StoreScene.CallbackLevelName and LevelSelectionScript.requiredWeaponState are read across the
 * calls. Later sections can therefore depend on values that earlier ones left behind.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays the host's part for each scene: builds it, steps frames, taps what a player would and
/// prints what the scripts show.
/// </summary>
public static class Program {

	/// <summary>
	/// Host.Reset runs before the heading, so each section must call Title before it builds
	/// anything or writes the preferences its scene reads.
	/// </summary>
	static void Title (string title) {
		Host.Reset ();
		Console.WriteLine ();
		Console.WriteLine ("== " + title);
	}

	static void Say (string line) {
		// InvariantCulture keeps the decimal point a dot on any machine locale, and {0,5:F2} pads
		// the time to five characters with two decimals, so 1.3 prints as " 1.30s".
		Console.WriteLine (string.Format (System.Globalization.CultureInfo.InvariantCulture, "[{0,5:F2}s] {1}", Time.time, line));
	}

	static void Intro () {
		Title ("Intro cutscene");
		ViewScene view = Scenes.Intro ();
		Animation tiger = view.Tiger.GetComponent<Animation> ();
		string playing = null;
		// Steps in 0.1 s increments until Host has recorded at least one requested scene, so the
		// loop's end depends on the cutscene asking for one.
		while (Host.scenesAsked.Count == 0) {
			Host.Step (0.1f);
			// The clips are checked in this fixed order and the first one playing is reported;
			// "nothing" covers the gaps between clips.
			string now = tiger.IsPlaying ("Walk") ? "Walk" : tiger.IsPlaying ("Jump_Attack2") ? "Jump_Attack2" : tiger.IsPlaying ("Hiss2") ? "Hiss2" : "nothing";
			// Printing only on change gives one line per clip transition instead of one line per
			// step.
			if (now != playing) {
				Say ("Tiger plays " + now);
			}
			playing = now;
		}
	}

	/// <summary>
	/// The parent's active state fills slot {7}, which is placed first in the text; Cash is printed
	/// as XP because the profile keeps the XP total under Cash.
	/// </summary>
	static void Hud (ammo_pannel panel, Button button) {
		Say (string.Format ("HUD {7}: panel {0} {1}, button pulse {2:F2}, XP {3}, time scale {4}, dialog {5}, store {6}", panel.amo_name.text, panel.amo_val_text.text,
			button.transform.localScale.x, ProfileManager.userProfile.Cash, Time.timeScale, panel.BuyArrowsDialog.activeSelf, StoreObject (panel).activeSelf, panel.transform.parent.gameObject.activeSelf));
	}

	static GameObject StoreObject (ammo_pannel panel) {
		// The store is reached through the dialog component because Scenes.Hud wires it there, not
		// onto the panel.
		return panel.BuyArrowsDialog.GetComponent<BuyArrowsDialog> ().storeObject;
	}

	static void Ammo (AnimationController.WeaponState weapon, int price) {
		Title ("Ammo panel, paid packs and store with the " + weapon);
		// init must come before SelectedWeapon is set because userProfile stays null until init
		// creates it, and the weapon must be set before Scenes.Hud because
		// AnimationController.Awake reads it there.
		ProfileManager.init ();
		ProfileManager.userProfile.SelectedWeapon = (int)weapon;
		ammo_pannel panel = Scenes.Hud ();
		bool bow = weapon == AnimationController.WeaponState.Bow;
		// The bow drives the arrow button and any other weapon drives the shuriken button.
		Button button = bow ? panel.btn_amo_arrow : panel.btn_amo_shuriken;
		BuyArrowsDialog dialog = panel.BuyArrowsDialog.GetComponent<BuyArrowsDialog> ();
		// Three steps before any tap show the HUD's untouched state and how the button's scale
		// changes frame to frame.
		for (int i = 0; i < 3; i++) {
			Host.Step (0.1f);
			Hud (panel, button);
		}
		Say ("XP set to " + price + "; the ammo button is tapped");
		// Cash is set to exactly the price passed in, 400 for the bow and 200 for the knives,
		// ahead of the first tap; the next tap is the one labelled as having too little XP.
		ProfileManager.userProfile.Cash = price;
		panel.onButtonClicked (button);
		Host.Step (0.1f);
		Hud (panel, button);
		Say ("the ammo button is tapped with too little XP");
		panel.onButtonClicked (button);
		Host.Step (0.1f);
		Hud (panel, button);
		// Shows which of the two windows the dialog's mode opened.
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
		// The component is fetched only after BtnStore and a step, so the store is read in the
		// state that opening left it in.
		StoreScene store = StoreObject (panel).GetComponent<StoreScene> ();
		Say ("store called from " + StoreScene.CallbackLevelName + ": XP " + store.XpText.text + ", Next " + store.nextButton.activeSelf + ", Remove Ads " + store.removeAdsButton.activeSelf);
		Say ("the 500 coin pack is bought");
		// Index 1 is the item this run labels as the 500 coin pack.
		store.OnItemClickListener (1);
		Say ("Back is tapped");
		store.BackButtonClickListener ();
		Host.Step (0.1f);
		Hud (panel, button);
		Say ("the ammo button is tapped again, then Dismiss");
		// A third tap reopens the flow so that Dismiss is tried on it.
		panel.onButtonClicked (button);
		Host.Step (0.1f);
		dialog.BtnDissmiss ();
		Host.Step (0.1f);
		Hud (panel, button);
	}

	static void Hint (UpgradeHintDialogScript d, GameObject hint) {
		// The null-conditional on the Equip sprite and on the ninja texture prints an empty field
		// while Scenes' buttons and renderer have nothing assigned yet, instead of throwing.
		Say (string.Format ("dialog {0}: ninja {1}, price {2}, Buy {3}, Equip {4} ({5}), hint button {6}, not-enough dialog {7}, store {8}; total_xp {9}, equipped {10}, ninja texture {11}, mobile UI {12}",
			d.gameObject.activeSelf, d.selectedNinjaSprite.GetComponent<SpriteRenderer> ().sprite.name, d.XpText.text, d.BuyButton.gameObject.activeSelf,
			d.EquipButton.gameObject.activeSelf, d.EquipButton.GetComponent<SpriteRenderer> ().sprite?.name, hint.activeSelf, d.NotEnoughDialog.activeSelf,
			d.StoreSceneObject.activeSelf, PlayerPrefs.GetInt ("total_xp"), PlayerPrefs.GetInt ("selected_upgrade_level"), d.playerTextureScript.ninjaRenderer.material.mainTexture?.name, d.StoreSceneObject.GetComponent<StoreScene> ().mobileUIObject.activeSelf));
	}

	static UpgradeHintDialogScript Upgrade (int xp, int equipped, out GameObject hint) {
		Title ("Upgrade hint at Level 3 with " + xp + " XP and upgrade " + equipped + " equipped");
		// These preferences are written after Title's reset and before the scene is built, so the
		// dialog's scripts find them when they start.
		PlayerPrefs.SetInt ("Level", 3);
		PlayerPrefs.SetInt ("total_xp", xp);
		PlayerPrefs.SetInt ("selected_upgrade_level", equipped);
		UpgradeHintDialogScript d = Scenes.UpgradeHint (out hint);
		Host.Step (0.1f);
		Say ("the hint button is tapped");
		d.ShowCurrentUpgradeHint (hint);
		Hint (d, hint);
		return d;
	}

	static void Tap (Component button) {
		Say (button.name + " is tapped");
		// SendMessage reaches DialogButton's private OnMouseDown, which raises
		// TouchDown_Click_Event with the button's object, the same path a real tap takes.
		button.gameObject.SendMessage ("OnMouseDown");
		Host.Step (0.1f);
	}

	static void Dialogs () {
		GameObject hint;
		// The three cases are enough XP with Buy, too little XP followed by Buy and More, and no
		// XP with upgrade 1 equipped and no tap.
		UpgradeHintDialogScript d = Upgrade (1500, 0, out hint);
		Tap (d.BuyButton);
		Hint (d, hint);
		d = Upgrade (500, 0, out hint);
		Tap (d.BuyButton);
		Hint (d, hint);
		Tap (d.dialog_moreXpButton);
		Hint (d, hint);
		Say ("store called from " + StoreScene.CallbackLevelName);
		// The returned dialog is dropped because Upgrade already prints its state.
		Upgrade (0, 1, out hint);

		Title ("Weapon alert");
		alert_dialog alert = Scenes.Alert (1);
		Host.Step (0.1f);
		Say ("alert shows " + alert.imgDlgTxt.GetComponent<Image> ().sprite.name);
		// requiredWeaponState is read after Get It, so it shows what that button chose for
		// nextWeaponIndex 1.
		alert.onButtonClicked ("btnGetIt");
		Say ("required weapon " + LevelSelectionScript.requiredWeaponState);
		alert.onButtonClicked ("btnNotNow");
		Say ("alert shown " + alert.gameObject.activeSelf);

		Title ("Tutorial");
		Tutorial t = Scenes.Tutorial ();
		t.ShowTutorial ("Swipe to run", new Vector3 (100f, 50f, 0f));
		Tutorial (t);
		t.ShowTutorialHand ();
		t.ShowTutorialWithJoystickObject (new Vector3 (80f, 80f, 0f));
		Tutorial (t);
		t.HideTutorial ();
		t.HideJoystickTutorial ();
		Tutorial (t);
	}

	static void Tutorial (Tutorial t) {
		// Three 0.25 s steps sample the tutorial at 0.25, 0.5 and 0.75 s after each change.
		for (int i = 0; i < 3; i++) {
			Host.Step (0.25f);
			Say (string.Format ("text \"{0}\" {1}, background {2} at {3} scale {4:F2}, hand {5}, joystick {6}, icon turned {7:F0}", t.tutorialText.text, t.tutorialText.gameObject.activeSelf,
				t.tutorialBackground.gameObject.activeSelf, t.tutorialBackground.position, t.tutorialBackground.localScale.x, t.hintHandTexture.gameObject.activeSelf,
				t.hintJoystickObject.gameObject.activeSelf, t.hintIcon.eulerAngles.z));
		}
	}

	static void Sight (DoneEnemySight sight, string where) {
		// One step before reading gives the sight script an Update with the new positions;
		// GameController is found by the name Scenes.Fighter gives it.
		Host.Step (0.1f);
		Say (string.Format ("player {0}: in sight {1}, in range {2}, enemy's last sighting {3}, shared sighting {4}", where, sight.playerInSight, sight.playerInRange,
			sight.personalLastSighting, GameObject.Find ("GameController").GetComponent<DoneLastPlayerSighting> ().position));
	}

	static void Fighter (DonePlayerHealth player, DoneEnemyShooting enemy) {
		Host.Step (0.1f);
		Animator anim = player.GetComponent<Animator> ();
		// Blood(Clone) is looked up by name to tell whether a blood object was instantiated.
		Say (string.Format ("health {0}, bar {1} at {2:F2}, blood {3}, hit {4}, dead {5}, facing {6:F0}", player.health, player.healthBar.activeSelf,
			player.healthBar.transform.localScale.x, GameObject.Find ("Blood(Clone)") != null, anim.GetBool ("Hit"), anim.GetBool ("Dead"), player.transform.eulerAngles.y));
	}

	static void Enemies () {
		Title ("Enemy sight, attack and fighter health");
		DonePlayerHealth player = Scenes.Fighter (new Vector3 (0f, 0f, 5f));
		// The enemy stands at the origin facing +z with a hearing collider of radius 5, so the
		// player at z 5 is straight ahead and at z -4 is 4 behind, inside that radius.
		DoneEnemyShooting enemy = Scenes.Enemy ("Enemy", Vector3.zero, player, false);
		DoneEnemySight sight = enemy.GetComponent<DoneEnemySight> ();
		Sight (sight, "ahead at 5");
		player.transform.position = new Vector3 (0f, 0f, -4f);
		Sight (sight, "behind at 4, quiet");
		// This puts the player in Base Layer.Locomotion, the state whose hash DoneHashIDs keeps as
		// locomotionState, so the same spot behind the enemy can be compared quiet and running.
		player.GetComponent<Animator> ().SetState (0, "Base Layer.Locomotion", "", 0f);
		Sight (sight, "behind at 4, running");
		player.transform.position = new Vector3 (0f, 0f, 5f);
		// Centred at y 1 with size 4 x 3 x 0.5, the wall spans x -2 to 2, y -0.5 to 2.5 and z 2.25
		// to 2.75, squarely between the enemy at z 0 and the player at z 5.
		BoxCollider wall = Scenes.Obj ("Wall").AddComponent<BoxCollider> ();
		wall.transform.position = new Vector3 (0f, 1f, 2.5f);
		wall.size = new Vector3 (4f, 3f, 0.5f);
		// Obj leaves a root object inactive, so the wall has no effect until Show activates it.
		Scenes.Show (wall);
		Sight (sight, "ahead at 5 behind a wall");
		player.transform.position = new Vector3 (0f, 0f, 2f);
		Sight (sight, "ahead at 2");

		Say ("Shoot; the enemy's draw after it saw the player");
		enemy.Shoot ();
		enemy.drawOrHolster (true);
		Animator anim = enemy.GetComponent<Animator> ();
		BoxCollider sword = enemy.swordHand.GetComponent<BoxCollider> ();
		// The normalized times 0.1, 0.35, 0.5 and 0.8 sample the tagged slash on layer 1 to show
		// at which points the sword collider is switched on.
		foreach (float t in new float[] { 0.1f, 0.35f, 0.5f, 0.8f }) {
			anim.SetState (1, "Attack.Slash", "attack", t);
			Host.Step (0.1f);
			Say (string.Format ("attackenemy {0}, attack at {1:F2}: sword collider {2}, sword in hand {3}, holstered {4}", anim.GetBool ("attackenemy"), t, sword.enabled,
				enemy.swordHand.GetComponent<MeshRenderer> ().enabled, enemy.swordHolster.GetComponent<MeshRenderer> ().enabled));
		}
		DoneEnemyShooting twoHanded = Scenes.Enemy ("TwoHandedEnemy", new Vector3 (0f, 0f, 10f), player, false, true);
		foreach (string state in new string[] { "attack", "" }) {
			twoHanded.GetComponent<Animator> ().SetState (0, "Base Layer.State", state, 0.5f);
			Host.Step (0.1f);
			Say (string.Format ("two-handed enemy, state tagged \"{0}\" at 0.50: sword colliders {1} and {2}", state, twoHanded.swordHand.GetComponent<BoxCollider> ().enabled,
				twoHanded.swordLeftHand.GetComponent<BoxCollider> ().enabled));
		}

		Say ("the sword strikes the player");
		// AnimationController.OnTriggerEnter finds the EnemyWeaponHitPower that Scenes.Enemy put
		// on the sword and passes its hitPower and the collider to DonePlayerHealth.getHit.
		player.gameObject.SendMessage ("OnTriggerEnter", sword);
		Fighter (player, enemy);
		// 0.4 s later shows how the hit reaction, blood and bar look once that time has passed.
		Host.Step (0.4f);
		Fighter (player, enemy);
		Say ("nine more strikes");
		// Nine more strikes make ten in all.
		for (int i = 0; i < 9; i++) {
			player.gameObject.SendMessage ("OnTriggerEnter", sword);
		}
		Fighter (player, enemy);
		Say ("updateNinjaHealth (2)");
		player.updateNinjaHealth (2);
		// The bar is switched on after updateNinjaHealth so that the next step's
		// HealthBarManager.Update rescales it to health over fullValue.
		player.healthBar.SetActive (true);
		Fighter (player, enemy);

		Say ("a pistol enemy 6 away shoots");
		// The player was left at z 2 and the pistol enemy stands at (-6, 0, 2), so they are 6
		// apart; the pistol script's damage is Lerp(maximumDamage, minimumDamage, 6 /
		// lengthOfSightRange).
		Scenes.Enemy ("PistolEnemy", new Vector3 (-6f, 0f, 2f), player, true).Shoot ();
		Fighter (player, enemy);
	}

	static void World () {
		Title ("Orbiting follow camera");
		Transform target = Scenes.Obj ("Deer").transform;
		target.position = new Vector3 (0f, 2f, 0f);
		SmoothFollowCSharpDeer cam = Scenes.FollowCamera (target);
		// Runs 240 steps of 1/30 s, which is 8 s, and prints every 60 steps, every 2 s; the target
		// changes at step 120, at 4 s.
		for (int i = 1; i <= 240; i++) {
			Host.Step (1f / 30f);
			if (i % 60 == 0) {
				// An angle under 1 degree between the camera's forward and the line to the target
				// is counted as looking at it.
				Say (string.Format ("camera at {0}, turned {1:F0}, looking at the target: {2}", cam.transform.position, cam.transform.eulerAngles.y,
					Vector3.Angle (cam.transform.forward, target.position - cam.transform.position) < 1f));
			}
			if (i == 120) {
				Say ("SetTarget: a new target at (20, 0, 0)");
				target = Scenes.Obj ("Deer2").transform;
				target.position = new Vector3 (20f, 0f, 0f);
				cam.SetTarget (target);
			}
		}
		// The height is changed before Reset so the printed height shows what Reset sets it to.
		cam.height = 1f;
		cam.Reset ();
		Say ("height changed to 1, then Reset: height " + cam.height);

		Title ("Soldier shot");
		Soldier_Fire soldier = Scenes.Soldier (new Vector3 (0f, 0f, 3f));
		for (int i = 0; i < 50; i++) {
			Host.Step (0.1f);
			// && binds tighter than ||, so this prints every fifth step once chek is 1, and always
			// at step 19.
			if (soldier.chek == 1f && i % 5 == 0 || i == 19) {
				// When no Bullet(Clone) exists the null-conditional yields null, which
				// string.Format prints as an empty field.
				Say (string.Format ("soldier plays FireReady_squat {0}, wolf dies {1}, wolf control {2}, bullet at {3}, time scale {4}, cam1 {5}",
					soldier.GetComponent<Animation> ().IsPlaying ("FireReady_squat"), soldier.Wolf_.GetComponent<Animation> ().IsPlaying ("2LegsDeath"),
					soldier.player.GetComponent<Gorrila> ().enabled, GameObject.Find ("Bullet(Clone)")?.transform.position, Time.timeScale, soldier.cam1.enabled));
			}
		}
		Say ("GameOver " + PlayerPrefs.GetString ("GameOver") + ", isGameOver " + GameConstants.isGameOver);
		soldier.gameObject.SendMessage ("OnCollisionEnter", Scenes.Contact ("Goat"));
		Say ("a goat touches the soldier: cam1 " + soldier.cam1.enabled + ", cam2 " + soldier.cam2.enabled);

		Title ("Goat contact, waypoint gizmo and screen helpers");
		StaticGoatCollision goat = Scenes.StaticGoat ();
		goat.gameObject.SendMessage ("OnCollisionEnter", Scenes.Contact ("Goat"));
		Say ("a goat touches: Die plays " + goat.GetComponent<Animation> ().IsPlaying ("Die"));
		DoneWayPointGizmo waypoint = Scenes.Show (Scenes.Add<DoneWayPointGizmo> ("WayPoint"));
		waypoint.transform.position = new Vector3 (3f, 0f, 4f);
		waypoint.gameObject.SendMessage ("OnDrawGizmos");
		// Both resolutions are passed through the same four Utils helpers so their outputs can be
		// compared at 960x640 and 1920x1080.
		foreach (int[] size in new int[][] { new int[] { 960, 640 }, new int[] { 1920, 1080 } }) {
			Screen.SetResolution (size [0], size [1], true);
			Say (string.Format ("screen {0}x{1}: getX(480) {2}, getY(320) {3}, getVector3 x of 10: {4:F2}, getMultiObjPosX(10) {5:F2}", size [0], size [1],
				Utils.getX (480f), Utils.getY (320f), Utils.getVector3 (new Vector3 (10f, 0f, 0f)).x, Utils.getMultiObjPosX (10f)));
		}
		// Escape is held when isBackKeyPressed is read on a fresh Utils.
		Host.Press (KeyCode.Escape);
		Say ("back key with Escape down " + new Utils ().isBackKeyPressed () + ", internet " + Utils.isInternetConnected ());
	}

	public static void Main () {
		// The two Ammo runs share ProfileManager's statics because init creates them only once.
		Intro ();
		Ammo (AnimationController.WeaponState.Bow, 400);
		Ammo (AnimationController.WeaponState.Throwing_Kinfe, 200);
		Dialogs ();
		Enemies ();
		World ();
	}
}
