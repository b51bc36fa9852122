/*
 * Shows a purchase window that pauses the game while it is open and passes pack purchases to
 * Purchaser.mPurchaser. Whoever enables it must set mMode first, because OnEnable reads it to
 * choose between the arrows and knife windows. Start initializes the profile and purchasing, and
 * the dismiss button restores time and hides the dialog.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuyArrowsDialog : MonoBehaviour
{
	public enum BuyDialogMode
	{
		Mode_Arrows = 0,
		Mode_Knifes
	}
	/// <summary>
	/// Read on each enable, so it must be assigned before SetActive(true) for the right window to
	/// show.
	/// </summary>
	public BuyDialogMode mMode;

	[Space(30)]
	public GameObject arrowsWindow;
	[Space(30)]
	public GameObject knifeWindow;
	[Space(30)]
	public GameObject storeObject;

	void OnEnable ()
	{
		// Pauses gameplay while the dialog is open; only BtnDissmiss sets the time scale back to
		// 1.
		Time.timeScale = 0.0f;
		switch (mMode) {
		case  BuyDialogMode.Mode_Arrows:
			arrowsWindow.SetActive (true);
			knifeWindow.SetActive (false);
			break;
		
		case  BuyDialogMode.Mode_Knifes:
			arrowsWindow.SetActive (false);
			knifeWindow.SetActive (true);
			break;
		default:
			break;
			
		}
	}

	// Use this for initialization
	void Start ()
	{
		ProfileManager.init ();
		Purchaser.init ();


		Purchaser.mPurchaser.InitializePurchasing ();
	}
	
	// Update is called once per frame
	void Update ()
	{
	

	}

	public void BuyArrowPack1 ()
	{
		Purchaser.mPurchaser.BuyArrowPack_30 (handelIapSuccess, handelIapFailed);
	}

	public void BuyArrowPack2 ()
	{
		Purchaser.mPurchaser.BuyArrowPack_60 (handelIapSuccess, handelIapFailed);
	}

	public void BuyKnifePack1 ()
	{
		Purchaser.mPurchaser.BuyKnifePack_35 (handelIapSuccess, handelIapFailed);
	}

	public void BuyKnifePack2 ()
	{
		Purchaser.mPurchaser.BuyKnifePack_70 (handelIapSuccess, handelIapFailed);
	}


	public void BtnStore ()
	{
		// Tells the store which level to return to before switching to it, and the time scale
		// stays at zero here.
		StoreScene.CallbackLevelName = "GamePlay";
		storeObject.SetActive (true);
		this.gameObject.SetActive (false);
	}

	public void BtnDissmiss ()
	{
		Time.timeScale = 1.0f;
		this.gameObject.SetActive (false);

	}

	void handelIapSuccess ()
	{
		Debug.Log ("Congratulations! Purchase successful..");
	}

	void handelIapFailed ()
	{
		Debug.Log ("Sorry! Failed to purchase this time. Try again later");
	}

}
