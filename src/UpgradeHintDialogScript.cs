/*
 * Shows which upgrade the current level needs and lets the player buy or equip it.
 * ShowCurrentUpgradeHint maps the saved Level through requiredNinjaArray to an upgrade index and
 * uses it to pick the sprite, the XP cost and whether Buy or Equip is shown. That index and the
 * hint button it receives are kept in fields, so it must run before the button handlers. Buying
 * subtracts XP from PlayerPrefs, records the unlock and then equips; equipping saves the selected
 * level, refreshes the player textures and closes the dialog. Too little XP opens a second dialog
 * that can route to the store.
 */
using UnityEngine;

public class UpgradeHintDialogScript : MonoBehaviour {

    public DialogButton BuyButton;
    public DialogButton DismissButton;
    public DialogButton EquipButton;
    public TextMesh XpText;
    public TextMesh TotalXpText;
    public GameObject UpdateLabelObject;
    public Sprite[] ninjaSprites;
    public GameObject selectedNinjaSprite;
    public XpPointScript xpPointScript;
    public PlayerTextures playerTextureScript;

    public GameObject NotEnoughDialog;
    public DialogButton dialog_dismissButton;
    public DialogButton dialog_moreXpButton;
    public GameObject StoreSceneObject; 

    private int requiredNinjaUpgradeLevel;
    private int currentNinjaUpgradeLevel;
    private bool isRequiredNinjaUnlocked;
    private GameObject UpgradeHintButton;

    GameObject mobileUIObject;

    /// <summary>
    /// Index is Level minus one, so Level 1 and 2 need upgrade 0, 3 and 4 need upgrade 1, up to 9
    /// and 10 needing upgrade 4; Level must stay between 1 and 10 to land inside the array.
    /// </summary>
    int[] requiredNinjaArray = {0,0,1,1,2,2,3,3,4,4 };

    void OnEnable()
    {
       // Awake fills mobileUIObject before the first OnEnable, so the mobile controls are hidden
       // whenever the dialog opens.
       if(mobileUIObject)
        {
            mobileUIObject.SetActive(false);
        }
    }

    void OnDisable()
    {
        
    }
    /// <summary>
    /// Unity calls this only when a renderer on this object becomes visible to a camera; it reuses
    /// OnEnable to hide the mobile controls again.
    /// </summary>
    void OnBecameVisible()
    {
        Debug.Log("OnApplication Focus Changed ");
        OnEnable();
    }

    void Awake()
    {
        // Both sub-panels start hidden, and the mobile UI is looked up by name once; if no object
        // named Mobile_ui exists, the null checks skip every toggle of it.
        NotEnoughDialog.SetActive(false);
        StoreSceneObject.SetActive(false);
        mobileUIObject = GameObject.Find("Mobile_ui");
        
    }

    // Use this for initialization
    void Start () {
        // All five buttons report presses through TouchDown_Click_Event, each wired to its handler
        // here once.
        BuyButton.TouchDown_Click_Event += BuyButtonClickListener;
        DismissButton.TouchDown_Click_Event += DismissButtonClickListener;
        EquipButton.TouchDown_Click_Event += EquipButtonClickListener;
        dialog_dismissButton.TouchDown_Click_Event += Dialog_DismissButtonClickListerner;
        dialog_moreXpButton.TouchDown_Click_Event += Dialog_MoreButtonClickListerner;
    }

    public void Dialog_MoreButtonClickListerner(GameObject sender)
    {
        // StoreScene's back button treats any name other than GamePlay or PauseScreen by loading
        // that scene, so leaving the store loads GamePlayNew2. UpgradeHintButton is the one stored
        // by ShowCurrentUpgradeHint.
        StoreScene.CallbackLevelName = "GamePlayNew2";
        NotEnoughDialog.SetActive(false);
        UpgradeHintButton.SetActive(true);
        StoreSceneObject.SetActive(true);
        gameObject.SetActive(false);
    }

    public void Dialog_DismissButtonClickListerner(GameObject sender)
    {
        NotEnoughDialog.SetActive(false);
    }

    // Update is called once per frame
    void Update () {
        // Refreshed every frame, so the total drops at once after a purchase.
        TotalXpText.text = PlayerPrefs.GetInt("total_xp") + string.Empty;
    }

    public void ShowCurrentUpgradeHint(GameObject selected)
    {
        // With Level 0 or below nothing changes and the buttons keep their previous state.
        if (PlayerPrefs.GetInt("Level") > 0)
        {
            // For example Level 3 gives requiredNinjaArray[2] = 1, so the sprite, the XP cost and
            // the upgrade_level1 unlock flag are all read for upgrade 1.
            requiredNinjaUpgradeLevel = requiredNinjaArray[PlayerPrefs.GetInt("Level") - 1];
            currentNinjaUpgradeLevel = PlayerPrefs.GetInt("selected_upgrade_level");
            isRequiredNinjaUnlocked = PlayerPrefs.GetInt("upgrade_level" + requiredNinjaUpgradeLevel) == 1;
            UpgradeHintButton = selected;
            selectedNinjaSprite.GetComponent<SpriteRenderer>().sprite = ninjaSprites[requiredNinjaUpgradeLevel];
            XpText.text = string.Empty + xpPointScript.XpPoints[requiredNinjaUpgradeLevel];

            // The player is below the required upgrade: Equip shows if it is already bought,
            // otherwise Buy shows.
            if(currentNinjaUpgradeLevel < requiredNinjaUpgradeLevel)
            {
                UpgradeHintButton.SetActive(true);
                if(isRequiredNinjaUnlocked)
                {
                    BuyButton.gameObject.SetActive(false);
                    EquipButton.gameObject.SetActive(true);
                    EquipButton.Normal();
                } else {
                    EquipButton.gameObject.SetActive(false);
                    BuyButton.gameObject.SetActive(true);
                }
            } else {
                // At or above the requirement only Equip shows, marked selected when the equipped
                // level is exactly the required one; the hint button is hidden.
                BuyButton.gameObject.SetActive(false);
                EquipButton.gameObject.SetActive(true);

                if(currentNinjaUpgradeLevel == requiredNinjaUpgradeLevel) {
                    UpdateLabelObject.SetActive(false);
                    EquipButton.Selected();
                } else {
                    EquipButton.Normal();
                }

                UpgradeHintButton.SetActive(false);
            }
        }
    }

    public void EquipButtonClickListener(GameObject sender)
    {
        PlayerPrefs.SetInt("selected_upgrade_level", requiredNinjaUpgradeLevel);
        PlayerPrefs.Save();
        playerTextureScript.UpdateNinjaTextures();
        if (EquipButton) { EquipButton.gameObject.SetActive(true); EquipButton.Selected(); }
        if (UpgradeHintButton) { UpgradeHintButton.SetActive(false); }
        if (mobileUIObject) { mobileUIObject.SetActive(true); }

        gameObject.SetActive(false);
    }

    public void BuyButtonClickListener(GameObject sender)
    {
        Debug.Log(PlayerPrefs.GetInt("total_xp") + "    " +xpPointScript.XpPoints[requiredNinjaUpgradeLevel]);
        // For example 800 total XP against a cost of 500 passes, leaving 300 saved and
        // upgrade_level marked 1 for that index.
        if(PlayerPrefs.GetInt("total_xp") >= xpPointScript.XpPoints[requiredNinjaUpgradeLevel])
        {
            PlayerPrefs.SetInt("total_xp", PlayerPrefs.GetInt("total_xp") - (int)xpPointScript.XpPoints[requiredNinjaUpgradeLevel]);
            PlayerPrefs.SetInt("upgrade_level" + requiredNinjaUpgradeLevel, 1);
            PlayerPrefs.Save();
           
            // OnEnable hides the mobile controls, then the equip handler, called with a null
            // sender that it never reads, shows them again and deactivates this dialog.
            OnEnable();
            BuyButton.gameObject.SetActive(false);
            EquipButtonClickListener(null);
            UpdateLabelObject.SetActive(false);
            
        } else
        {
            NotEnoughDialog.SetActive(true);
        }
       
    }

    public void DismissButtonClickListener (GameObject sender)
    {
        // Dismissing restores the mobile controls hidden by OnEnable before closing the dialog.
        if(mobileUIObject)
        {
            mobileUIObject.SetActive(true);
        }
        gameObject.SetActive(false);
    }
}
