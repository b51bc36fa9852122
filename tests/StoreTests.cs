/*
 * Tests the ammo panel, its buy-arrows dialog and the store against the profile, PlayerPrefs and
 * test billing. Hud sets the weapon and cash before the panel is built and steps 0.1 s. Store
 * opens the store from the dialog's store button. Fresh starts each test unpaid, so purchases fail
 * until AppStore.PayForTest(true).
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StoreTests : Fresh {

	static ammo_pannel Hud (AnimationController.WeaponState weapon, int xp) {
		ProfileManager.init ();
		ProfileManager.userProfile.SelectedWeapon = (int)weapon;
		ProfileManager.userProfile.Cash = xp;
		ammo_pannel panel = Scenes.Hud ();
		Host.Step (0.1f);
		return panel;
	}

	static BuyArrowsDialog Dialog (ammo_pannel panel) {
		return panel.BuyArrowsDialog.GetComponent<BuyArrowsDialog> ();
	}

	static StoreScene Store (ammo_pannel panel) {
		Dialog (panel).BtnStore ();
		Host.Step (0.1f);
		return Dialog (panel).storeObject.GetComponent<StoreScene> ();
	}

	[Fact]
	public void AmmoPanelShowsPulsesAndBuysArrowsWithXp () {
		// 400 xp buys the bow's 10 arrows, leaving 0 xp. The arrow button pulses above 1.05 until
		// the purchase, then returns to scale 1.
		ammo_pannel panel = Hud (AnimationController.WeaponState.Bow, 400);
		Assert.Equal ("Arrows", panel.amo_name.text);
		Assert.Equal ("0", panel.amo_val_text.text);
		Assert.False (panel.btn_amo_shuriken.gameObject.activeSelf);
		Host.Step (0.1f);
		Assert.True (panel.btn_amo_arrow.transform.localScale.x > 1.05f);
		panel.onButtonClicked (panel.btn_amo_arrow);
		Host.Step (0.1f);
		Assert.Equal ("10", panel.amo_val_text.text);
		Assert.Equal (0, ProfileManager.userProfile.Cash);
		Assert.Equal (1f, panel.btn_amo_arrow.transform.localScale.x);
	}

	/// <summary>
	/// Arrows cost 400 and knives 200. The exact price buys 10; one less leaves ammo and xp
	/// untouched and opens the dialog on that weapon's own window.
	/// </summary>
	[Theory]
	[InlineData (AnimationController.WeaponState.Bow, 400, true)]
	[InlineData (AnimationController.WeaponState.Bow, 399, false)]
	[InlineData (AnimationController.WeaponState.Throwing_Kinfe, 200, true)]
	[InlineData (AnimationController.WeaponState.Throwing_Kinfe, 199, false)]
	public void EachPriceBuysAtItsEdgeElseOpensTheDialogInItsMode (AnimationController.WeaponState weapon, int xp, bool bought) {
		ammo_pannel panel = Hud (weapon, xp);
		bool bow = weapon == AnimationController.WeaponState.Bow;
		panel.onButtonClicked (bow ? panel.btn_amo_arrow : panel.btn_amo_shuriken);
		Assert.Equal (bought ? 10 : 0, ProfileManager.userProfile.WeaponProfile [(int)weapon].Count);
		Assert.Equal (bought ? 0 : xp, ProfileManager.userProfile.Cash);
		Assert.Equal (!bought, panel.BuyArrowsDialog.activeSelf);
		Assert.Equal (bow ? "Arrows" : "Knifes", panel.amo_name.text);
		Assert.Equal (!bought && bow, Dialog (panel).arrowsWindow.activeInHierarchy);
		Assert.Equal (!bought && !bow, Dialog (panel).knifeWindow.activeInHierarchy);
	}

	[Fact]
	public void DialogPausesAnswersUnpaidOpensTheStoreAndResumes () {
		ammo_pannel panel = Hud (AnimationController.WeaponState.Bow, 0);
		panel.onButtonClicked (panel.btn_amo_arrow);
		Host.Step (0.1f);
		// The open dialog freezes game time; dismissing it restores scale 1.
		Assert.Equal (0f, Time.timeScale);
		// Unpaid, pack 2 only logs the failure and adds no arrows.
		Dialog (panel).BuyArrowPack2 ();
		Assert.Contains ("Sorry! Failed to purchase this time. Try again later", Host.log);
		Assert.Equal (0, ProfileManager.userProfile.WeaponProfile [1].Count);
		StoreScene store = Store (panel);
		Assert.True (store.gameObject.activeSelf);
		Assert.False (panel.BuyArrowsDialog.activeSelf);
		// Opening the store from the gameplay dialog closes the dialog and records GamePlay as the
		// level to return to.
		Assert.Equal ("GamePlay", StoreScene.CallbackLevelName);
		panel.BuyArrowsDialog.SetActive (true);
		Dialog (panel).BtnDissmiss ();
		Assert.Equal (1f, Time.timeScale);
		Assert.False (panel.BuyArrowsDialog.activeSelf);
	}

	[Fact]
	public void StoreShowsXpHidesNextSendsTheHitAndGoesBackToTheGame () {
		ammo_pannel panel = Hud (AnimationController.WeaponState.Bow, 0);
		// This is written before the store opens, and the store shows it.
		PlayerPrefs.SetInt ("total_xp", 1234);
		StoreScene store = Store (panel);
		Assert.Equal ("1234", store.XpText.text);
		Assert.False (store.nextButton.activeSelf);
		Assert.True (store.removeAdsButton.activeSelf);
		Assert.False (panel.transform.parent.gameObject.activeSelf);
		Assert.Contains ("Analytics: screen hit StoreScreen", Host.log);
		Assert.Contains ("Ads: ad shown", Host.log);
		// Item 5 leaves the shown xp at 1234. Back then hides the store, shows the HUD again and
		// sets Mainmenu without loading any scene.
		store.OnItemClickListener (5);
		Assert.Equal ("1234", store.XpText.text);
		store.BackButtonClickListener ();
		Assert.False (store.gameObject.activeSelf);
		Assert.True (panel.transform.parent.gameObject.activeSelf);
		Assert.Equal ("Mainmenu", StoreScene.CallbackLevelName);
		Assert.Empty (Host.scenesAsked);
	}

	[Fact]
	public void BackWithoutTheMobileUiAndNextLoadTheirScenes () {
		// With no mobile UI passed, Back loads the callback scene and Next loads GamePlay, in that
		// order.
		StoreScene store = Scenes.Show (Scenes.Store (null));
		Scenes.MainCamera ();
		StoreScene.CallbackLevelName = "PauseScreen";
		store.BackButtonClickListener ();
		store.NextButtonClickListener ();
		Assert.Equal (new[] { "PauseScreen", "GamePlay" }, Host.scenesAsked);
	}

	[Fact]
	public void PaidPurchasesCreditTheProfile () {
		ammo_pannel panel = Hud (AnimationController.WeaponState.Bow, 0);
		StoreScene store = Store (panel);
		// Once paid, pack 1 and store items 1 and 0 together give 30 arrows and 500 shown xp. The
		// remove-ads flag is stored and its button hidden.
		AppStore.PayForTest (true);
		Dialog (panel).BuyArrowPack1 ();
		store.OnItemClickListener (1);
		store.OnItemClickListener (0);
		Assert.Equal (30, ProfileManager.userProfile.WeaponProfile [1].Count);
		Assert.Equal ("500", store.XpText.text);
		Assert.Equal (1, PlayerPrefs.GetInt (GameConstants.remove_Ads_Preference_Tag));
		Assert.False (store.removeAdsButton.activeSelf);
	}

	[Fact]
	public void AnotherWeaponHidesThePanel () {
		// With the sword selected, the ammo panel hides itself even with 1000 xp.
		ammo_pannel panel = Hud (AnimationController.WeaponState.Sword, 1000);
		Assert.False (panel.gameObject.activeSelf);
	}
}
