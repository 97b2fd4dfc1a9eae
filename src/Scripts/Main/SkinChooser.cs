/*
 * Shows the saved skin and garments. Each child of this object is a skin, and under each skin,
 * children 0, 1 and 2 hold at their own child 1 the mask, body and pants variants, picked by the
 * saved numbers. Awake reads these numbers from PlayerPrefs, which returns 0 for unsaved keys. It
 * only activates the chosen objects, so all others keep their scene state.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using  UnityEngine.UI;

public class SkinChooser : MonoBehaviour
{
    public static SkinChooser instance;

    public int currentSkin = 0;
    public int currentMask;
    public int currentBody;
    public int currentPants;

    void Awake()
    {
        instance = this;
        currentSkin = PlayerPrefs.GetInt("Skin");
        currentMask = PlayerPrefs.GetInt("G_Mask");
        currentBody = PlayerPrefs.GetInt("G_Body");
        currentPants = PlayerPrefs.GetInt("G_Pant");
        transform.GetChild(currentSkin).gameObject.SetActive(true);
        transform.GetChild(currentSkin).GetChild(0).GetChild(1).GetChild(currentMask).gameObject.SetActive(true);
        transform.GetChild(currentSkin).GetChild(1).GetChild(1).GetChild(currentBody).gameObject.SetActive(true);
        transform.GetChild(currentSkin).GetChild(2).GetChild(1).GetChild(currentPants).gameObject.SetActive(true);
    }

    /// <summary>
    /// Switches the visible skin without saving it or touching the garment objects, then asks
    /// GameController and ShowComplete to refresh.
    /// </summary>
    public void refreshSkin(int i)
    {
        transform.GetChild(currentSkin).gameObject.SetActive(false);
        currentSkin = i;
        transform.GetChild(i).gameObject.SetActive(true);
        GameController.instance.initRefresh();
        ShowComplete.instance.RefreshHead();
    }

    public void refreshClothes()
    {
        // The skin is read again from PlayerPrefs before the old garments are hidden, so the
        // garments hidden are those under the saved skin.
        currentSkin = PlayerPrefs.GetInt("Skin");
        Debug.Log("REFRESH");
        transform.GetChild(currentSkin).GetChild(0).GetChild(1).GetChild(currentMask).gameObject.SetActive(false);
        transform.GetChild(currentSkin).GetChild(1).GetChild(1).GetChild(currentBody).gameObject.SetActive(false);
        transform.GetChild(currentSkin).GetChild(2).GetChild(1).GetChild(currentPants).gameObject.SetActive(false);
        
        currentMask = PlayerPrefs.GetInt("G_Mask");
        currentBody = PlayerPrefs.GetInt("G_Body");
        currentPants = PlayerPrefs.GetInt("G_Pant");
        Debug.Log("REFRESH:" + currentPants);
        transform.GetChild(currentSkin).GetChild(0).GetChild(1).GetChild(currentMask).gameObject.SetActive(true);
        transform.GetChild(currentSkin).GetChild(1).GetChild(1).GetChild(currentBody).gameObject.SetActive(true);
        transform.GetChild(currentSkin).GetChild(2).GetChild(1).GetChild(currentPants).gameObject.SetActive(true);
    }
}
