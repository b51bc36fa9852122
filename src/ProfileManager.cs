using UnityEngine;

/// <summary>
/// The player's settings and profile. The profile is kept in PlayerPrefs: Cash is the XP total
/// ("total_xp") that the upgrade dialog spends too, and ads show until the remove-ads preference is 1.
/// </summary>
public class ProfileManager {

	public static Settings setttings;
	public static UserProfile userProfile;

	public static void init () {
		if (setttings == null) {
			setttings = new Settings ();
			userProfile = new UserProfile ();
		}
	}

	public class Settings {
		public bool SoundVolume = true;
	}

	public class UserProfile {
		// Indexed by (int)AnimationController.WeaponState.
		public WeaponProfile[] WeaponProfile = new WeaponProfile[System.Enum.GetValues (typeof(AnimationController.WeaponState)).Length];

		public UserProfile () {
			for (int i = 0; i < WeaponProfile.Length; i++) {
				WeaponProfile [i] = new WeaponProfile (i);
			}
		}

		public int Cash {
			get { return PlayerPrefs.GetInt ("total_xp"); }
			set { PlayerPrefs.SetInt ("total_xp", value); PlayerPrefs.Save (); }
		}

		public bool ShowAds {
			get { return PlayerPrefs.GetInt (GameConstants.remove_Ads_Preference_Tag) != 1; }
			set { PlayerPrefs.SetInt (GameConstants.remove_Ads_Preference_Tag, value ? 0 : 1); PlayerPrefs.Save (); }
		}

		public int SelectedWeapon {
			get { return PlayerPrefs.GetInt ("selected_weapon"); }
			set { PlayerPrefs.SetInt ("selected_weapon", value); PlayerPrefs.Save (); }
		}
	}

	public class WeaponProfile {
		string key;

		public WeaponProfile (int weapon) {
			key = "weapon_count" + weapon;
		}

		public int Count {
			get { return PlayerPrefs.GetInt (key); }
			set { PlayerPrefs.SetInt (key, value); PlayerPrefs.Save (); }
		}
	}
}
