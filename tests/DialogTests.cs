/*
 * Drives the upgrade hint dialog, the weapon alert and the tutorial hints through scene builders
 * and taps. Results are read back from PlayerPrefs, static fields, sprite and texture names and
 * active flags, so the expected strings and numbers are what the scripts must keep.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DialogTests : Fresh {

	/// <summary>
	/// Hint object handed out by Scenes.UpgradeHint, kept so tests can check whether it is active.
	/// </summary>
	GameObject hint;

	/// <summary>
	/// The four keys are written before the scene is built, and one 0.1 s step runs before
	/// ShowCurrentUpgradeHint, so the dialog is shown with these values already stored.
	/// </summary>
	UpgradeHintDialogScript Hint (int level, int xp, int equipped, bool unlocked = false) {
		PlayerPrefs.SetInt ("Level", level);
		PlayerPrefs.SetInt ("total_xp", xp);
		PlayerPrefs.SetInt ("selected_upgrade_level", equipped);
		PlayerPrefs.SetInt ("upgrade_level1", unlocked ? 1 : 0);
		UpgradeHintDialogScript d = Scenes.UpgradeHint (out hint);
		Host.Step (0.1f);
		d.ShowCurrentUpgradeHint (hint);
		return d;
	}

	/// <summary>
	/// Unity calls OnMouseDown when an object's collider is clicked, so sending it by message runs
	/// the button's own handler.
	/// </summary>
	static void Tap (Component button) {
		button.gameObject.SendMessage ("OnMouseDown");
	}

	[Fact]
	public void BuyWithEnoughXpSpendsUnlocksAndEquips () {
		// The shown price is 1000, so 1500 xp buys with 500 left, unlocks and equips upgrade 1,
		// and closes both dialogs back to the mobile UI.
		UpgradeHintDialogScript d = Hint (3, 1500, 0);
		Assert.Equal ("ninja1", d.selectedNinjaSprite.GetComponent<SpriteRenderer> ().sprite.name);
		Assert.Equal ("1000", d.XpText.text);
		Tap (d.BuyButton);
		Assert.Equal (500, PlayerPrefs.GetInt ("total_xp"));
		Assert.Equal (1, PlayerPrefs.GetInt ("upgrade_level1"));
		Assert.Equal (1, PlayerPrefs.GetInt ("selected_upgrade_level"));
		Assert.Equal ("ninja texture 1", d.playerTextureScript.ninjaRenderer.material.mainTexture.name);
		Assert.False (d.gameObject.activeSelf);
		Assert.False (hint.activeSelf);
		Assert.True (d.StoreSceneObject.GetComponent<StoreScene> ().mobileUIObject.activeSelf);
	}

	[Fact]
	public void TooLittleXpOpensTheNotEnoughDialogWhoseMoreOpensTheStore () {
		// 999 is one below the 1000 price, so nothing is spent and the not-enough dialog opens
		// instead.
		UpgradeHintDialogScript d = Hint (3, 999, 0);
		Tap (d.BuyButton);
		Assert.Equal (999, PlayerPrefs.GetInt ("total_xp"));
		Assert.True (d.NotEnoughDialog.activeSelf);
		Tap (d.dialog_moreXpButton);
		Assert.Equal ("GamePlayNew2", StoreScene.CallbackLevelName);
		Assert.True (d.StoreSceneObject.activeSelf);
		Assert.True (hint.activeSelf);
		Assert.False (d.gameObject.activeSelf);
	}

	[Theory]
	[InlineData (0, true, "Equip normal", true)]
	[InlineData (1, false, "Equip selected", false)]
	[InlineData (2, true, "Equip normal", false)]
	public void EquipBelowAtAndAboveTheRequiredLevel (int equipped, bool labelShown, string equipSprite, bool hintShown) {
		// At level 3 with upgrade 1 unlocked, equipped values 0, 1 and 2 fall below, at and above
		// it. Only 0 shows the label and the hint, only 1 shows the selected sprite, and equipping
		// ends on 1 in every case.
		UpgradeHintDialogScript d = Hint (3, 0, equipped, true);
		Assert.False (d.BuyButton.gameObject.activeSelf);
		Assert.Equal (equipSprite, d.EquipButton.GetComponent<SpriteRenderer> ().sprite.name);
		Assert.Equal (labelShown, d.UpdateLabelObject.activeSelf);
		Assert.Equal (hintShown, hint.activeSelf);
		Tap (d.EquipButton);
		Assert.Equal (1, PlayerPrefs.GetInt ("selected_upgrade_level"));
		Assert.Equal ("ninja texture 1", d.playerTextureScript.ninjaRenderer.material.mainTexture.name);
	}

	[Fact]
	public void LevelZeroLeavesTheDialogAsItWas () {
		// Level 0 with 5000 xp leaves the sprite unset and both buttons active.
		UpgradeHintDialogScript d = Hint (0, 5000, 0);
		Assert.Null (d.selectedNinjaSprite.GetComponent<SpriteRenderer> ().sprite);
		Assert.True (d.BuyButton.gameObject.activeSelf && d.EquipButton.gameObject.activeSelf);
	}

	[Fact]
	public void AlertShowsTheNextWeaponAndItsButtonsHideOrGetIt () {
		alert_dialog alert = Scenes.Alert (0);
		Host.Step (0.1f);
		Assert.Equal ("get the bow", alert.imgDlgTxt.GetComponent<Image> ().sprite.name);
		// Get it records the bow and asks for weaponSelect but leaves the alert up; only Not now
		// hides it.
		alert.onButtonClicked ("btnGetIt");
		Assert.Equal (AnimationController.WeaponState.Bow, LevelSelectionScript.requiredWeaponState);
		Assert.Equal ("weaponSelect", Host.scenesAsked [0]);
		Assert.True (alert.gameObject.activeSelf);
		alert.onButtonClicked ("btnNotNow");
		Assert.False (alert.gameObject.activeSelf);
	}

	[Fact]
	public void TutorialShowsAndHidesItsHintsWhileTheIconSpinsAndThePanelPulses () {
		Tutorial t = Scenes.Tutorial ();
		t.ShowTutorial ("Jump", new Vector3 (1f, 2f, 0f));
		// 0.55 s in 0.05 s steps is 11 frames; by then the icon has turned to 180° on z and the
		// panel has grown past 1.04.
		Fresh.Run (0.55f);
		Assert.True (t.tutorialText.gameObject.activeSelf && t.tutorialBackground.gameObject.activeSelf);
		Assert.Equal ("Jump", t.tutorialText.text);
		Assert.Equal (new Vector3 (1f, 2f, 0f), t.tutorialBackground.position);
		Assert.Equal (180f, t.hintIcon.eulerAngles.z, 0.5f);
		Assert.True (t.tutorialBackground.localScale.x > 1.04f);
		t.ShowTutorialWithJoystickObject (Vector3.one);
		t.ShowTutorialHand ();
		Assert.True (t.hintHandTexture.gameObject.activeSelf && t.hintHandText.gameObject.activeSelf && t.hintJoystickObject.gameObject.activeSelf);
		Assert.False (t.tutorialBackground.gameObject.activeSelf);
		t.ShowTutorial (false);
		Assert.False (t.hintHandTexture.gameObject.activeSelf || t.tutorialText.gameObject.activeSelf);
		t.HideTutorial ();
		t.HideJoystickTutorial ();
		Assert.False (t.tutorialBackground.gameObject.activeSelf || t.hintJoystickObject.gameObject.activeSelf);
	}
}
