/*
 * Character shop with four categories: skins, heads, bodies and pants. selectedItem picks the
 * visible panel, MoveNext and MovePrev step the previewed index and a three-slot on-screen
 * selector, and Buy spends "Money" to mark the item owned. Ownership is stored in PlayerPrefs
 * under keys such as "Head3" = 1, and worn choices under keys such as "G_Mask". LoadShop reads
 * these, and UpdateUI redraws the preview and lock marks, picks what may be saved, and finishes by
 * calling SaveShop. An unowned preview is saved as index 0 for its category. Update slides the
 * selector and item strips toward their targets every frame.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UIShop : MonoBehaviour
{
    public enum Items
    {
        Skins,
        Head,
        Body,
        Pants
    }

    public Items selectedItem;

    [SerializeField]
    private GameObject skins;
    [SerializeField]
    private GameObject heads;
    [SerializeField]
    private GameObject bodys;
    [SerializeField]
    private GameObject pants;

    /// <summary>
    /// Indices shown in the preview, which may point at items not yet owned.
    /// </summary>
    private int selectedSkin;
    private int selectedHead;
    private int selectedBody;
    private int selectedPant;

    /// <summary>
    /// What SaveShop writes: the preview index when that item is owned, otherwise 0.
    /// </summary>
    private int saveSelectedSkin;
    private int saveSelectedHead;
    private int saveSelectedBody;
    private int saveSelectedPant;

    /// <summary>
    /// selectorID is the highlighted slot (0–2) on screen, and selection is how many items the
    /// strip has scrolled. The save* copies follow the same owned-or-zero rule.
    /// </summary>
    private int saveSelectorID;
    private int saveSelection;
    private int selectorID;
    private int selection;

    [SerializeField]
    private GameObject selector;
    [SerializeField]
    private GameObject buyButton;

    [SerializeField]
    private List<GameObject> listSkins = new List<GameObject>();
    [SerializeField]
    private List<GameObject> listheads = new List<GameObject>();
    [SerializeField]
    private List<GameObject> listbodys = new List<GameObject>();
    [SerializeField]
    private List<GameObject> listpants = new List<GameObject>();

    void Start()
    {
        // Index 0 of each category is always marked owned, so the fallback index 0 that UpdateUI
        // saves is always a valid, owned choice.
        PlayerPrefs.SetInt("Skin" + 0, 1);
        PlayerPrefs.SetInt("Head" + 0, 1);
        PlayerPrefs.SetInt("Body" + 0, 1);
        PlayerPrefs.SetInt("Pants" + 0, 1);
        LoadShop();
        UpdateUI();
    }

    public void LoadShop()
    {
        selectedSkin = PlayerPrefs.GetInt("Skin");
        // The head choice is stored under "G_Mask", while head ownership uses "Head" plus an
        // index.
        selectedHead = PlayerPrefs.GetInt("G_Mask");
        selectedBody = PlayerPrefs.GetInt("G_Body");
        selectedPant = PlayerPrefs.GetInt("G_Pant");

        saveSelectedSkin = PlayerPrefs.GetInt("Skin");
        saveSelectedHead = PlayerPrefs.GetInt("G_Mask");
        saveSelectedBody = PlayerPrefs.GetInt("G_Body");
        saveSelectedPant = PlayerPrefs.GetInt("G_Pant");

        // Only the current category's scroll state is loaded. The SetSkin, SetHead, SetBody and
        // SetPant methods reload it when the category changes.
        switch (selectedItem)
        {
            case Items.Skins:
                selectorID = PlayerPrefs.GetInt("G_Skin_SelectorID");
                selection = PlayerPrefs.GetInt("G_Skin_Selection");
                break;
            case Items.Head:
                selectorID = PlayerPrefs.GetInt("G_Head_SelectorID");
                selection = PlayerPrefs.GetInt("G_Head_Selection");
                break;
            case Items.Body:
                selectorID = PlayerPrefs.GetInt("G_Body_SelectorID");
                selection = PlayerPrefs.GetInt("G_Body_Selection");
                break;
            case Items.Pants:
                selectorID = PlayerPrefs.GetInt("G_Pant_SelectorID");
                selection = PlayerPrefs.GetInt("G_Pant_Selection");
                break;
            default:
                break;
        }
    }

    public void SaveShop()
    {
        PlayerPrefs.SetInt("Skin", saveSelectedSkin);
        PlayerPrefs.SetInt("G_Mask", saveSelectedHead);
        PlayerPrefs.SetInt("G_Body", saveSelectedBody);
        PlayerPrefs.SetInt("G_Pant", saveSelectedPant);
        if (selectedItem == Items.Skins)
        {
            PlayerPrefs.SetInt("G_Skin_SelectorID", saveSelectorID);
            PlayerPrefs.SetInt("G_Skin_Selection", saveSelection);
        }
        if (selectedItem == Items.Head)
        {
            PlayerPrefs.SetInt("G_Head_SelectorID", saveSelectorID);
            PlayerPrefs.SetInt("G_Head_Selection", saveSelection);
        }
        if (selectedItem == Items.Body)
        {
            PlayerPrefs.SetInt("G_Body_SelectorID", saveSelectorID);
            PlayerPrefs.SetInt("G_Body_Selection", saveSelection);
        }
        if (selectedItem == Items.Pants)
        {
            PlayerPrefs.SetInt("G_Pant_SelectorID", saveSelectorID);
            PlayerPrefs.SetInt("G_Pant_Selection", saveSelection);
        }
    }

    public void UpdateUI()
    {
        skins.SetActive(false);
        heads.SetActive(false);
        bodys.SetActive(false);
        pants.SetActive(false);

        switch (selectedItem)
        {
            case Items.Skins:
                skins.SetActive(true);
                break;
            case Items.Head:
                heads.SetActive(true);
                break;
            case Items.Body:
                bodys.SetActive(true);
                break;
            case Items.Pants:
                pants.SetActive(true);
                break;
            default:
                break;
        }

        // The preview shows only the chosen skin. Its children 0, 1 and 2 hold the head, body and
        // pants variants; all are hidden, then the chosen one of each is shown. Every skin must
        // have these three children with enough entries.
        for (int i = 0; i < listSkins.Count; i++)
            listSkins[i].SetActive(false);

        GameObject skin = listSkins[selectedSkin];
        skin.SetActive(true);

        for (int i = 0; i < 3; i++)
        {
            for (int o = 0; o < skin.transform.GetChild(i).childCount; o++)
            {
                skin.transform.GetChild(i).GetChild(o).gameObject.SetActive(false);
            }
        }

        skin.transform.GetChild(0).GetChild(selectedHead).gameObject.SetActive(true);
        skin.transform.GetChild(1).GetChild(selectedBody).gameObject.SetActive(true);
        skin.transform.GetChild(2).GetChild(selectedPant).gameObject.SetActive(true);

        // The loops start at 1 because index 0 is always owned. For each owned item, child 0 is
        // hidden; GetSelectedItemPrice reads that same child as the price text. The skins loop
        // walks the skins panel's children, not listSkins.
        for (int i = 1; i < skins.transform.childCount; i++)
        {
            if (PlayerPrefs.GetInt("Skin" + i) == 1)
            {
                skins.transform.GetChild(i).GetChild(0).gameObject.SetActive(false);
            }
        }

        for (int i = 1; i < listheads.Count; i++)
        {
            if (PlayerPrefs.GetInt("Head" + i) == 1)
            {
                listheads[i].transform.GetChild(0).gameObject.SetActive(false);
            }
        }

        for (int i = 1; i < listbodys.Count; i++)
        {
            if (PlayerPrefs.GetInt("Body" + i) == 1)
            {
                listbodys[i].transform.GetChild(0).gameObject.SetActive(false);
            }
        }

        for (int i = 1; i < listpants.Count; i++)
        {
            if (PlayerPrefs.GetInt("Pants" + i) == 1)
            {
                listpants[i].transform.GetChild(0).gameObject.SetActive(false);
            }
        }

        // The buy button appears only for an unowned preview, and then this category's save values
        // fall back to 0.
        buyButton.SetActive(false);

        switch (selectedItem)
        {
            case Items.Skins:
                if (PlayerPrefs.GetInt("Skin" + selectedSkin) == 0)
                {
                    buyButton.SetActive(true);
                    saveSelectedSkin = 0;
                    saveSelectorID = 0;
                    saveSelection = 0;
                }
                else
                {
                    saveSelectedSkin = selectedSkin;
                    saveSelectorID = selectorID;
                    saveSelection = selection;
                }
                break;
            case Items.Head:
                if (PlayerPrefs.GetInt("Head" + selectedHead) == 0)
                {
                    buyButton.SetActive(true);
                    saveSelectedHead = 0;
                    saveSelectorID = 0;
                    saveSelection = 0;
                }
                else
                {
                    saveSelectedHead = selectedHead;
                    saveSelectorID = selectorID;
                    saveSelection = selection;
                }
                break;
            case Items.Body:
                if (PlayerPrefs.GetInt("Body" + selectedBody) == 0)
                {
                    buyButton.SetActive(true);
                    saveSelectedBody = 0;
                    saveSelectorID = 0;
                    saveSelection = 0;
                }
                else
                {
                    saveSelectedBody = selectedBody;
                    saveSelectorID = selectorID;
                    saveSelection = selection;
                }
                break;
            case Items.Pants:
                if (PlayerPrefs.GetInt("Pants" + selectedPant) == 0)
                {
                    buyButton.SetActive(true);
                    saveSelectedPant = 0;
                    saveSelectorID = 0;
                    saveSelection = 0;
                }
                else
                {
                    saveSelectedPant = selectedPant;
                    saveSelectorID = selectorID;
                    saveSelection = selection;
                }
                break;
            default:
                break;
        }

        int money = PlayerPrefs.GetInt("Money");

        // The button stays visible but cannot be pressed when the price is above the current
        // Money.
        if (GetSelectedItemPrice() > money)
        {
            buyButton.GetComponent<Button>().interactable = false;
        }
        else
        {
            buyButton.GetComponent<Button>().interactable = true;
        }

        // Every redraw ends by saving, so each step and each purchase is written to PlayerPrefs at
        // once.
        SaveShop();
    }

    public void MoveNext()
    {
        switch (selectedItem)
        {
            case Items.Skins:
                selectedSkin++;
                // Clamps to the last index: with 5 items, stepping from 4 leaves the index at 4.
                if (selectedSkin >= listSkins.Count - 1)
                {
                    selectedSkin = listSkins.Count - 1;
                }
                break;
            case Items.Head:
                selectedHead++;
                if (selectedHead >= listheads.Count - 1)
                {
                    selectedHead = listheads.Count - 1;
                }
                break;
            case Items.Body:
                selectedBody++;
                if (selectedBody >= listbodys.Count - 1)
                {
                    selectedBody = listbodys.Count - 1;
                }
                break;
            case Items.Pants:
                selectedPant++;
                if (selectedPant >= listpants.Count - 1)
                {
                    selectedPant = listpants.Count - 1;
                }
                break;
            default:
                break;
        }

        // The highlight moves right through slots 0–2. After that it stays on slot 2 and the strip
        // scrolls instead, up to Count - 3, so the last three items fill the slots. With 6 items,
        // selection stops at 3.
        selectorID++;
        if (selectorID > 2)
        {
            selectorID = 2;
            selection++;
            if (selection >= GetMaxSelectedItem() - 3)
            {
                selection = GetMaxSelectedItem() - 3;
            }
        }
        UpdateUI();
    }

    public int GetMaxSelectedItem()
    {
        switch (selectedItem)
        {
            case Items.Skins:
                return listSkins.Count;
            case Items.Head:
                return listheads.Count;
            case Items.Body:
                return listbodys.Count;
            case Items.Pants:
                return listpants.Count;
            default:
                return 0;
        }
    }

    public void MovePrev()
    {
        switch (selectedItem)
        {
            case Items.Skins:
                selectedSkin--;
                if (selectedSkin < 0)
                {
                    selectedSkin = 0;
                }
                break;
            case Items.Head:
                selectedHead--;
                if (selectedHead < 0)
                {
                    selectedHead = 0;
                }
                break;
            case Items.Body:
                selectedBody--;
                if (selectedBody < 0)
                {
                    selectedBody = 0;
                }
                break;
            case Items.Pants:
                selectedPant--;
                if (selectedPant < 0)
                {
                    selectedPant = 0;
                }
                break;

            default:
                break;
        }

        // Mirror of MoveNext: the highlight moves left to slot 0, then the strip scrolls back,
        // never below 0.
        selectorID--;
        if (selectorID < 0)
        {
            selectorID = 0;
            selection--;
            if (selection < 0)
            {
                selection = 0;
            }
        }
        UpdateUI();
    }

    /// <summary>
    /// The price is the integer parsed from the Text on the item's first child, and an item with no
    /// children costs 0. int.Parse needs that text to be a plain integer.
    /// </summary>
    public int GetSelectedItemPrice()
    {
        switch (selectedItem)
        {
            case Items.Skins:
                // Skin prices come from the skins panel's children, while the other categories use
                // their lists.
                Transform skin = skins.transform.GetChild(selectedSkin);
                if (skin.childCount > 0)
                {
                    return int.Parse(skin.GetChild(0).GetComponent<Text>().text);
                }
                return 0;
            case Items.Head:
                Transform head = listheads[selectedHead].transform;
                if (head.childCount > 0)
                {
                    return int.Parse(head.GetChild(0).GetComponent<Text>().text);
                }
                return 0;
            case Items.Body:
                Transform body = listbodys[selectedBody].transform;
                if (body.childCount > 0)
                {
                    return int.Parse(body.GetChild(0).GetComponent<Text>().text);
                }
                return 0;
            case Items.Pants:
                Transform pant = listpants[selectedPant].transform;
                if (pant.childCount > 0)
                {
                    return int.Parse(pant.GetChild(0).GetComponent<Text>().text);
                }
                return 0;
            default:
                return 0;
        }
    }

    public void Update()
    {
        // Each frame covers 10 × deltaTime of the remaining distance, with slots 281 units apart:
        // selectorID 2 targets x = -128 + 562 = 434. The strips shift left 281 per scroll step, so
        // skins at selection 1 target 941 - 281 + 46 = 706.
        selector.transform.localPosition = Vector3.Lerp(selector.transform.localPosition, new Vector3(-128 + 281 * selectorID, 230, 0), Time.deltaTime*10);

        skins.transform.localPosition = Vector3.Lerp(skins.transform.localPosition, new Vector3(941 + 281 * -selection + 46, 0, 0), Time.deltaTime*10);
        heads.transform.localPosition = Vector3.Lerp(heads.transform.localPosition, new Vector3(949 + 281 * -selection + 46, 0, 0), Time.deltaTime*10);
        bodys.transform.localPosition = Vector3.Lerp(bodys.transform.localPosition, new Vector3(824 + 281 * -selection + 46, 0, 0), Time.deltaTime*10);
        pants.transform.localPosition = Vector3.Lerp(pants.transform.localPosition, new Vector3(649 + 281 * -selection + 46, 0, 0), Time.deltaTime*10);
    }

    /// <summary>
    /// Switching category reloads that category's saved scroll state, then redraws and saves.
    /// </summary>
    public void SetSkin()
    {
        selectedItem = Items.Skins;
        LoadShop();
        UpdateUI();
    }

    public void SetHead()
    {
        selectedItem = Items.Head;
        LoadShop();
        UpdateUI();
    }

    public void SetBody()
    {
        selectedItem = Items.Body;
        LoadShop();
        UpdateUI();
    }

    public void SetPant()
    {
        selectedItem = Items.Pants;
        LoadShop();
        UpdateUI();
    }

    public void Buy()
    {
        // The price is deducted as read. The money check is UpdateUI making the button
        // non-interactable.
        int money = PlayerPrefs.GetInt("Money");
        PlayerPrefs.SetInt("Money", money - GetSelectedItemPrice());
        switch (selectedItem)
        {
            case Items.Skins:
                PlayerPrefs.SetInt("Skin" + selectedSkin, 1);
                break;
            case Items.Head:
                PlayerPrefs.SetInt("Head" + selectedHead, 1);
                break;
            case Items.Body:
                PlayerPrefs.SetInt("Body" + selectedBody, 1);
                break;
            case Items.Pants:
                PlayerPrefs.SetInt("Pants" + selectedPant, 1);
                break;
            default:
                break;
        }
        // Redrawing after the ownership mark hides the price child and makes the newly owned item
        // the saved choice.
        UpdateUI();
    }
}
