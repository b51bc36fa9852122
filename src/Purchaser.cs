/*
 * Sells products through AppStore, with every product method going through Buy. Buy passes a
 * product id along with a credit action, which is run only when the store's callback reports the
 * product as paid, followed by success; an unpaid result calls failed and credits nothing. Credits
 * are written to ProfileManager's profile in PlayerPrefs, so init and ProfileManager.init must
 * both have run before any purchase.
 */
using System;
using UnityEngine;

/// <summary>
/// In-app purchases through the app store's billing. A paid product is credited to the profile
/// before success is called; anything else calls failed.
/// </summary>
public class Purchaser {

	/// <summary>
	/// Stays null until init creates it; repeated calls to init keep the first instance.
	/// </summary>
	public static Purchaser mPurchaser;

	public static void init () {
		if (mPurchaser == null) {
			mPurchaser = new Purchaser ();
		}
	}

	public void InitializePurchasing () {
		AppStore.Connect ();
	}

	public void BuyArrowPack_30 (Action success, Action failed) {
		// Ammo goes to the weapon's slot in WeaponProfile, keyed "weapon_count" plus the enum
		// value, so the Bow at 1 adds 30 to "weapon_count1".
		Buy ("arrow_pack_30", () => AddAmmo (AnimationController.WeaponState.Bow, 30), success, failed);
	}

	public void BuyArrowPack_60 (Action success, Action failed) {
		Buy ("arrow_pack_60", () => AddAmmo (AnimationController.WeaponState.Bow, 60), success, failed);
	}

	public void BuyKnifePack_35 (Action success, Action failed) {
		Buy ("knife_pack_35", () => AddAmmo (AnimationController.WeaponState.Throwing_Kinfe, 35), success, failed);
	}

	public void BuyKnifePack_70 (Action success, Action failed) {
		Buy ("knife_pack_70", () => AddAmmo (AnimationController.WeaponState.Throwing_Kinfe, 70), success, failed);
	}

	public void RemoveAds (Action success, Action failed) {
		// Setting ShowAds to false writes 1 under the remove_ads preference, which stops ShowAds
		// from returning true.
		Buy ("remove_ads", () => ProfileManager.userProfile.ShowAds = false, success, failed);
	}

	public void BuyCoinPack_500 (Action success, Action failed) {
		// += reads total_xp and writes back the sum, so 400 XP becomes 900.
		Buy ("coin_pack_500", () => ProfileManager.userProfile.Cash += 500, success, failed);
	}

	public void BuyCoinPack_1000 (Action success, Action failed) {
		Buy ("coin_pack_1000", () => ProfileManager.userProfile.Cash += 1000, success, failed);
	}

	public void BuyCoinPack_5000 (Action success, Action failed) {
		Buy ("coin_pack_5000", () => ProfileManager.userProfile.Cash += 5000, success, failed);
	}

	public void BuyCoinPack_15000 (Action success, Action failed) {
		Buy ("coin_pack_15000", () => ProfileManager.userProfile.Cash += 15000, success, failed);
	}

	public void BuyCoinPack_25000 (Action success, Action failed) {
		Buy ("coin_pack_25000", () => ProfileManager.userProfile.Cash += 25000, success, failed);
	}

	void AddAmmo (AnimationController.WeaponState weapon, int count) {
		ProfileManager.userProfile.WeaponProfile [(int)weapon].Count += count;
	}

	void Buy (string productId, Action credit, Action success, Action failed) {
		// The credit is applied before success so that a success handler already sees the new
		// count or balance.
		AppStore.Purchase (productId, paid => {
			if (paid) {
				credit ();
				success ();
			} else {
				failed ();
			}
		});
	}
}
