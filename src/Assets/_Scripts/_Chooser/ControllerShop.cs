/*
 * Runs the appearance shop for four categories: skin, mask, body and pants. Item buttons call the
 * *Chooser methods, which store a pending choice, redraw the preview through PresenterController,
 * scale four stat bars and label the buy button. BuyItem then pays for or equips each pending
 * choice that differs from the saved one. PlayerPrefs hold the equipped index per category
 * ("Skin", "G_*"), an owned flag per item ("O_*" plus index) and the "Money" balance. In each
 * panel, item i's child 1 is a price overlay whose Text is the price; it is hidden once the item
 * is owned.
 */
using UnityEngine;
using UnityEngine.UI;
using SmartLocalization;

public class ControllerShop : MonoBehaviour
{
    public static ControllerShop instance;

    /// <summary>
    /// Pending choices as 0-based child indices. PresenterController reads them in
    /// refreshPresenter, and BuyItem compares each one with its saved index.
    /// </summary>
    public int skinChoose;
    public int maskChoose;
    public int bodyChoose;
    public int pantsChoose;

    /// <summary>
    /// Item panels, one per category; each child's position is the item index used in the
    /// PlayerPrefs keys.
    /// </summary>
    [SerializeField]
    GameObject MSkins;
    [SerializeField]
    GameObject MMask;
    [SerializeField]
    GameObject MBody;
    [SerializeField]
    GameObject MPants;


    [SerializeField]
    Text money;

    [SerializeField]
    Text buyBtn;
    /// <summary>
    /// Stat bars; the *Chooser methods stretch each bar's child 0 along x.
    /// </summary>
    [SerializeField]
    RectTransform Bullet;
    [SerializeField]
    RectTransform Qiun;
    [SerializeField]
    RectTransform Defends;
    [SerializeField]
    RectTransform Weight;

    string KEY_SAVE_SKIN = "Skin";
    string KEY_SAVE_MASK = "G_Mask";
    string KEY_SAVE_BODY = "G_Body";
    string KEY_SAVE_PANTS = "G_Pant";

    /// <summary>
    /// Owned-flag prefixes. The item index is appended, so mask item 3 is "O_Mask3".
    /// </summary>
    string KEY_OPEN_SKIN = "O_Skin";
    string KEY_OPEN_MASK = "O_Mask";
    string KEY_OPEN_BODY = "O_Body";
    string KEY_OPEN_PANTS = "O_Pant";


    private void Awake()
    {
        instance = this;
    }

    void Start()
    {
        // This class sets the balance label only here; BuyItem changes Money without rewriting it.
        money.text = PlayerPrefs.GetInt("Money").ToString();

        // Marks item 0 of every category as owned on each start, so the default look never shows a
        // price and can be equipped for free.
        PlayerPrefs.SetInt(KEY_OPEN_SKIN + 0,1);
        PlayerPrefs.SetInt(KEY_OPEN_MASK + 0,1);
        PlayerPrefs.SetInt(KEY_OPEN_BODY + 0,1);
        PlayerPrefs.SetInt(KEY_OPEN_PANTS + 0,1);

        refreshShop();
    }

    // Update is called once per frame
    void Update()
    {
        
    }


    /// <summary>
    /// Shows the skin panel and drops unsaved choices. The preview goes back to the saved look, and
    /// the pending indices are reset to the saved ones, so a BuyItem that follows changes nothing
    /// until a new item is picked. ShowMask, ShowBody and ShowPants do the same for their own
    /// panels.
    /// </summary>
    public void ShowSkins(){
      MSkins.SetActive(true);
      MMask.SetActive(false);
      MBody.SetActive(false);
      MPants.SetActive(false);

      PresenterController.instance.rebootPresenter();

      skinChoose = PlayerPrefs.GetInt(KEY_SAVE_SKIN);
      maskChoose = PlayerPrefs.GetInt(KEY_SAVE_MASK);
      bodyChoose = PlayerPrefs.GetInt(KEY_SAVE_BODY);
      pantsChoose = PlayerPrefs.GetInt(KEY_SAVE_PANTS);

    }
    public void ShowMask(){
        MSkins.SetActive(false);
      MMask.SetActive(true);
      MBody.SetActive(false);
      MPants.SetActive(false);

      PresenterController.instance.rebootPresenter();

      skinChoose = PlayerPrefs.GetInt(KEY_SAVE_SKIN);
      maskChoose = PlayerPrefs.GetInt(KEY_SAVE_MASK);
      bodyChoose = PlayerPrefs.GetInt(KEY_SAVE_BODY);
      pantsChoose = PlayerPrefs.GetInt(KEY_SAVE_PANTS);

    }
    public void ShowBody(){
        MSkins.SetActive(false);
      MMask.SetActive(false);
      MBody.SetActive(true);
      MPants.SetActive(false);

      PresenterController.instance.rebootPresenter();

      skinChoose = PlayerPrefs.GetInt(KEY_SAVE_SKIN);
      maskChoose = PlayerPrefs.GetInt(KEY_SAVE_MASK);
      bodyChoose = PlayerPrefs.GetInt(KEY_SAVE_BODY);
      pantsChoose = PlayerPrefs.GetInt(KEY_SAVE_PANTS);

    }
    public void ShowPants(){
        MSkins.SetActive(false);
      MMask.SetActive(false);
      MBody.SetActive(false);
      MPants.SetActive(true);

      PresenterController.instance.rebootPresenter();

      skinChoose = PlayerPrefs.GetInt(KEY_SAVE_SKIN);
      maskChoose = PlayerPrefs.GetInt(KEY_SAVE_MASK);
      bodyChoose = PlayerPrefs.GetInt(KEY_SAVE_BODY);
      pantsChoose = PlayerPrefs.GetInt(KEY_SAVE_PANTS);
    }

    /// <summary>
    /// Hides the price overlay of each owned item. It never re-activates an overlay, so once hidden
    /// an overlay stays hidden.
    /// </summary>
    public void refreshShop(){
        for(int i = 0;i<MSkins.transform.childCount;i++){
            if(PlayerPrefs.GetInt(KEY_OPEN_SKIN + i)>0){
                MSkins.transform.GetChild(i).transform.GetChild(1).gameObject.SetActive(false);
            }
        }


        for (int a = 0; a < MMask.transform.childCount; a++)
        {
            if (PlayerPrefs.GetInt(KEY_OPEN_MASK + a) > 0)
            {
                MMask.transform.GetChild(a).transform.GetChild(1).gameObject.SetActive(false);
            }
        }


        for (int a = 0; a < MBody.transform.childCount; a++)
        {
            if (PlayerPrefs.GetInt(KEY_OPEN_BODY + a) > 0)
            {
                MBody.transform.GetChild(a).transform.GetChild(1).gameObject.SetActive(false);
            }
        }



        for (int a = 0; a < MPants.transform.childCount; a++)
        {
            if (PlayerPrefs.GetInt(KEY_OPEN_PANTS + a) > 0)
            {
                MPants.transform.GetChild(a).transform.GetChild(1).gameObject.SetActive(false);
            }
        }

    }


    public void SkinsChooser(int i){
        skinChoose = i;
        PresenterController.instance.refreshPresenter();
        // Bar widths grow linearly with the index, with a different factor per stat. For i = 2 the
        // x scales are Bullet 2, Qiun 1.4, Weight 1.2 and Defends 1.8; item 0 collapses every bar
        // to zero width.
        Bullet.GetChild(0).localScale = new Vector3(i*1f,0.5f,1);
        Qiun.GetChild(0).localScale = new Vector3(i*0.7f,0.5f,1);
        Weight.GetChild(0).localScale = new Vector3(i*0.6f,0.5f,1);
        Defends.GetChild(0).localScale = new Vector3(i*0.9f,0.5f,1);

        // The label shows the localized "Equ" text for an owned item and "Buy" otherwise; nothing
        // is saved here.
        if (PlayerPrefs.GetInt(KEY_OPEN_SKIN + i) > 0)
        {
            buyBtn.text = LanguageManager.Instance.GetTextValue("Equ");
        }else{
            buyBtn.text = LanguageManager.Instance.GetTextValue("Buy");
        }
    }
    public void MaskChooser(int i)
    {
        maskChoose = i;
        PresenterController.instance.refreshPresenter();
        // Same scheme with mask factors: i = 1 gives Bullet 1.2, Qiun 0.3, Weight 1 and Defends
        // 0.2.
        Bullet.GetChild(0).localScale = new Vector3(i * 1.2f, 0.5f, 1);
        Qiun.GetChild(0).localScale = new Vector3(i * 0.3f, 0.5f, 1);
        Weight.GetChild(0).localScale = new Vector3(i * 1f, 0.5f, 1);
        Defends.GetChild(0).localScale = new Vector3(i * 0.2f, 0.5f, 1);

        if (PlayerPrefs.GetInt(KEY_OPEN_MASK + i) > 0)
        {
            buyBtn.text = LanguageManager.Instance.GetTextValue("Equ");
        }
        else
        {
            buyBtn.text = LanguageManager.Instance.GetTextValue("Buy");
        }

    }
    public void BodyChooser(int i) {
        bodyChoose = i;
        // Body factors: i = 2 gives Bullet 2.65, Qiun 1, Weight 1.4 and Defends 2.4.
        Bullet.GetChild(0).localScale = new Vector3(i * 1.325f, 0.5f, 1);
        Qiun.GetChild(0).localScale = new Vector3(i * 0.5f, 0.5f, 1);
        Weight.GetChild(0).localScale = new Vector3(i * 0.7f, 0.5f, 1);
        Defends.GetChild(0).localScale = new Vector3(i * 1.2f, 0.5f, 1);
        PresenterController.instance.refreshPresenter();

        if (PlayerPrefs.GetInt(KEY_OPEN_BODY + i) > 0)
        {
            buyBtn.text = LanguageManager.Instance.GetTextValue("Equ");
        }
        else
        {
            buyBtn.text = LanguageManager.Instance.GetTextValue("Buy");
        }
    }
    public void PantsChooser(int i){
        pantsChoose = i;
        // Pants factors: i = 1 gives Bullet 1.3, Qiun 1.4, Weight 0.2 and Defends 2.
        Bullet.GetChild(0).localScale = new Vector3(i * 1.3f, 0.5f, 1);
        Qiun.GetChild(0).localScale = new Vector3(i * 1.4f, 0.5f, 1);
        Weight.GetChild(0).localScale = new Vector3(i * 0.2f, 0.5f, 1);
        Defends.GetChild(0).localScale = new Vector3(i * 2f, 0.5f, 1);
        PresenterController.instance.refreshPresenter();

        if (PlayerPrefs.GetInt(KEY_OPEN_PANTS + i) > 0)
        {
            buyBtn.text = LanguageManager.Instance.GetTextValue("Equ");
        }
        else
        {
            buyBtn.text = LanguageManager.Instance.GetTextValue("Buy");
        }
    }


    /// <summary>
    /// Settles each category on its own, in the order skin, mask, body, pants. Every step re-reads
    /// Money from PlayerPrefs, so later items see earlier deductions. With Money 100, a skin
    /// costing 60 and a mask costing 50, the skin is bought and equipped and Money drops to 40; the
    /// mask is then left unbought, with its pending choice unchanged.
    /// </summary>
    public void BuyItem(){


        if (skinChoose!= PlayerPrefs.GetInt(KEY_SAVE_SKIN)){
            // An active overlay means the item is not owned. Ownership is judged here from the
            // overlay, not from the "O_" flag, so the two must agree; refreshShop keeps them in
            // step.
            if (MSkins.transform.GetChild(skinChoose).GetChild(1).gameObject.activeSelf)
            {
                // The price is parsed from the overlay's Text, so that text must be a plain
                // integer. A balance equal to the price is enough.
                if (int.Parse(MSkins.transform.GetChild(skinChoose).GetChild(1).GetComponent<Text>().text) <= PlayerPrefs.GetInt("Money"))
                {
                    // Pays, equips and marks the item owned together, then tells SkinChooser the
                    // new skin index.
                    PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") - int.Parse(MSkins.transform.GetChild(skinChoose).GetChild(1).GetComponent<Text>().text));
                    PlayerPrefs.SetInt(KEY_SAVE_SKIN, skinChoose);
                    PlayerPrefs.SetInt(KEY_OPEN_SKIN + skinChoose, 1);

                    SkinChooser.instance.refreshSkin(skinChoose);
                }
            }
            else
            {
                // Already owned: equips the item without paying.
                PlayerPrefs.SetInt(KEY_SAVE_SKIN, skinChoose);
                SkinChooser.instance.refreshSkin(skinChoose);
            }
        }

        if (maskChoose != PlayerPrefs.GetInt(KEY_SAVE_MASK))
        {
            if (MMask.transform.GetChild(maskChoose).GetChild(1).gameObject.activeSelf)
            {
                if (int.Parse(MMask.transform.GetChild(maskChoose).GetChild(1).GetComponent<Text>().text) <= PlayerPrefs.GetInt("Money"))
                {
                    PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") - int.Parse(MMask.transform.GetChild(maskChoose).GetChild(1).GetComponent<Text>().text));
                    PlayerPrefs.SetInt(KEY_SAVE_MASK, maskChoose);
                    PlayerPrefs.SetInt(KEY_OPEN_MASK + maskChoose, 1);
                    // Clothing changes only ask SkinChooser to refresh the clothes, while the skin
                    // branch passes the index.
                    SkinChooser.instance.refreshClothes();
                }
            }
            else
            {
                PlayerPrefs.SetInt(KEY_SAVE_MASK, maskChoose);
                SkinChooser.instance.refreshClothes();
            }
        }

        if (bodyChoose != PlayerPrefs.GetInt(KEY_SAVE_BODY))
        {
            print(MBody.transform.GetChild(bodyChoose).GetChild(1).gameObject.activeSelf);
            if (MBody.transform.GetChild(bodyChoose).GetChild(1).gameObject.activeSelf)
            {
                if (int.Parse(MBody.transform.GetChild(bodyChoose).GetChild(1).GetComponent<Text>().text) <= PlayerPrefs.GetInt("Money"))
                {
                    PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") - int.Parse(MBody.transform.GetChild(bodyChoose).GetChild(1).GetComponent<Text>().text));
                    PlayerPrefs.SetInt(KEY_SAVE_BODY,bodyChoose);
                    PlayerPrefs.SetInt(KEY_OPEN_BODY + bodyChoose, 1);
                    SkinChooser.instance.refreshClothes();
                }
            }
            else
            {
                PlayerPrefs.SetInt(KEY_SAVE_BODY, bodyChoose);
                SkinChooser.instance.refreshClothes();
            }
        }

        if (pantsChoose != PlayerPrefs.GetInt(KEY_SAVE_PANTS))
        {
            print(MPants.transform.GetChild(pantsChoose).GetChild(1).gameObject.activeSelf);
            if (MPants.transform.GetChild(pantsChoose).GetChild(1).gameObject.activeSelf)
            {
                if (int.Parse(MPants.transform.GetChild(pantsChoose).GetChild(1).GetComponent<Text>().text) <= PlayerPrefs.GetInt("Money"))
                {
                    PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") - int.Parse(MPants.transform.GetChild(pantsChoose).GetChild(1).GetComponent<Text>().text));
                    PlayerPrefs.SetInt(KEY_SAVE_PANTS, pantsChoose);
                    PlayerPrefs.SetInt(KEY_OPEN_PANTS + pantsChoose, 1);
                    SkinChooser.instance.refreshClothes();
                }
            }
            else
            {
                PlayerPrefs.SetInt(KEY_SAVE_PANTS, pantsChoose);
                SkinChooser.instance.refreshClothes();
            }
        }

        // Hides the overlays of items just bought, so the panels match the new owned flags.
        refreshShop();
    }

}
