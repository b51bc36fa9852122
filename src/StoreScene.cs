using UnityEngine;
using UnityEngine.UI;

public class StoreScene : MonoBehaviour {

	public GameObject backButton;
	public GameObject nextButton;
	public GameObject removeAdsButton;
	public Text XpText;

    public AudioClip clickSound;
    public Camera storeCamera;
    public GameObject mobileUIObject;

    public static string CallbackLevelName = "Mainmenu";
	void OnEnable () {
        ProfileManager.init();
        XpText.text = ProfileManager.userProfile.Cash + string.Empty;

        if(mobileUIObject) {
        	mobileUIObject.SetActive(false);
        }

        if(CallbackLevelName.Trim() == "GamePlay" || CallbackLevelName.Trim() == "PauseScreen") {
        	nextButton.SetActive(false);
        }

        if(ProfileManager.userProfile.ShowAds) {
        	removeAdsButton.SetActive(true);
        } else {
        	removeAdsButton.SetActive(false);
        }

		GoogleAnalytics.StartTracking();
        GoogleAnalytics.Client.SendScreenHit("StoreScreen");
        AdsManager.ShowBannerAd();
		AdsManager.ShowAd();

	}

	void OnDisable() {
		if(mobileUIObject) {
        	mobileUIObject.SetActive(true);
        }
		AdsManager.HideAdMobBanner();
	}
	
	void Start () {
		Purchaser.init();
		Purchaser.mPurchaser.InitializePurchasing ();
		XpText.text = ProfileManager.userProfile.Cash + string.Empty;
	}
	public void OnItemClickListener(int itemId) {
		PlayClickSound();
		switch(itemId) {
		case 0:
			if(ProfileManager.userProfile.ShowAds) {
				Purchaser.mPurchaser.RemoveAds(handelIapSuccess , handelIapFailed);
			}
			break;
		case 1:
			Purchaser.mPurchaser.BuyCoinPack_500 (handelIapSuccess , handelIapFailed);
			break;
		case 2:
			Purchaser.mPurchaser.BuyCoinPack_1000 (handelIapSuccess , handelIapFailed);
			break;
		case 3:
			Purchaser.mPurchaser.BuyCoinPack_5000 (handelIapSuccess , handelIapFailed);
			break;
		case 4:
			Purchaser.mPurchaser.BuyCoinPack_15000 (handelIapSuccess , handelIapFailed);
			break;
		case 5:
			Purchaser.mPurchaser.BuyCoinPack_25000 (handelIapSuccess , handelIapFailed);
			break;
		}
	}

	public void BackButtonClickListener() {
		PlayClickSound();
		if(CallbackLevelName.Trim() == "GamePlay" || CallbackLevelName.Trim() == "PauseScreen") {
				if(mobileUIObject)	{
							gameObject.SetActive(false);
							mobileUIObject.SetActive(true);
							CallbackLevelName = "Mainmenu";
				} else {
						StartLoading();
						Application.LoadLevel (CallbackLevelName);
						CallbackLevelName = "Mainmenu";
				}
		} else {
			StartLoading();
			Application.LoadLevel(CallbackLevelName);
			CallbackLevelName = "Mainmenu";
		}
	}

	public void NextButtonClickListener() {
		PlayClickSound();
		StartLoading();
		Application.LoadLevel("GamePlay");
		CallbackLevelName = "Mainmenu";
	}

	private void PlayClickSound() {
		if(ProfileManager.setttings.SoundVolume)
			Camera.main.GetComponent<AudioSource>().PlayOneShot(clickSound);
	}

	private void handelIapSuccess() {
		XpText.text = ProfileManager.userProfile.Cash + string.Empty;

		if(ProfileManager.userProfile.ShowAds) {
        	removeAdsButton.SetActive(true);
        } else {
        	removeAdsButton.SetActive(false);
        }
		Debug.Log("Congratulations! Purchase successful..");
	}
	private void handelIapFailed() {
		XpText.text = ProfileManager.userProfile.Cash + string.Empty;

		if(ProfileManager.userProfile.ShowAds) {
        	removeAdsButton.SetActive(true);
        } else {
        	removeAdsButton.SetActive(false);
        }
		Debug.Log("Sorry! Failed to purchase this time. Try again later");
	}

    private void StartLoading() {
#if UNITY_ANDROID
        Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
        Handheld.StartActivityIndicator();
#endif
    }
}
