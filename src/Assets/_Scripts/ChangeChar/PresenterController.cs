/*
 * Shows a preview character by activating one skin child of this object and, under that skin's
 * child 0, one variant in each of three groups: child 0 for mask, child 1 for body and child 2 for
 * pants. Start shows the saved look from PlayerPrefs. refreshPresenter shows ControllerShop's
 * pending choices, and rebootPresenter goes back to the saved look. The current* indices and
 * demSkin must always describe what is active, because both refresh methods use them to switch the
 * old objects off before they read new indices.
 */
using UnityEngine;

public class PresenterController : MonoBehaviour
{
    /// <summary>
    /// Set in Awake so ControllerShop can reach the preview; the last instance to wake is the one
    /// kept.
    /// </summary>
    public static PresenterController instance;

    public int currentSkin;
    public int currentMask;
    public int currentBody;
    public int currentPants;

    /// <summary>
    /// The active skin object. It is first set in Start, so neither refresh method may run before
    /// Start.
    /// </summary>
    GameObject demSkin;

    private void Awake()
    {
        instance = this;
    }

    void Start()
    {
        // Keys absent from PlayerPrefs read as 0, so a first run shows the first skin and the
        // first variant of each group.
        currentSkin = PlayerPrefs.GetInt("Skin");
        currentMask = PlayerPrefs.GetInt("G_Mask");
        currentBody = PlayerPrefs.GetInt("G_Body");
        currentPants = PlayerPrefs.GetInt("G_Pant");

        demSkin = transform.GetChild(currentSkin).gameObject;
        demSkin.gameObject.SetActive(true);

        demSkin.transform.GetChild(0).GetChild(0).GetChild(currentMask).gameObject.SetActive(true);
        demSkin.transform.GetChild(0).GetChild(1).GetChild(currentBody).gameObject.SetActive(true);
        demSkin.transform.GetChild(0).GetChild(2).GetChild(currentPants).gameObject.SetActive(true);

    }

    public void refreshPresenter(){
         // Hides the old look with the old indices first; once those indices are overwritten
         // below, the previous objects can no longer be found.
         demSkin.gameObject.SetActive(false);

        demSkin.transform.GetChild(0).GetChild(0).GetChild(currentMask).gameObject.SetActive(false);
        demSkin.transform.GetChild(0).GetChild(1).GetChild(currentBody).gameObject.SetActive(false);
        demSkin.transform.GetChild(0).GetChild(2).GetChild(currentPants).gameObject.SetActive(false);

        currentSkin = ControllerShop.instance.skinChoose;
        currentMask = ControllerShop.instance.maskChoose;
        currentBody = ControllerShop.instance.bodyChoose;
        currentPants = ControllerShop.instance.pantsChoose;

        demSkin = transform.GetChild(currentSkin).gameObject;
        demSkin.gameObject.SetActive(true);


        demSkin.transform.GetChild(0).GetChild(0).GetChild(currentMask).gameObject.SetActive(true);
        demSkin.transform.GetChild(0).GetChild(1).GetChild(currentBody).gameObject.SetActive(true);
        demSkin.transform.GetChild(0).GetChild(2).GetChild(currentPants).gameObject.SetActive(true);

    }

    public void rebootPresenter()
    {
        demSkin.gameObject.SetActive(false);

        demSkin.transform.GetChild(0).GetChild(0).GetChild(currentMask).gameObject.SetActive(false);
        demSkin.transform.GetChild(0).GetChild(1).GetChild(currentBody).gameObject.SetActive(false);
        demSkin.transform.GetChild(0).GetChild(2).GetChild(currentPants).gameObject.SetActive(false);

        currentSkin = PlayerPrefs.GetInt("Skin");
        currentMask = PlayerPrefs.GetInt("G_Mask");
        currentBody = PlayerPrefs.GetInt("G_Body");
        currentPants = PlayerPrefs.GetInt("G_Pant");

        demSkin = transform.GetChild(currentSkin).gameObject;
        demSkin.gameObject.SetActive(true);


        demSkin.transform.GetChild(0).GetChild(0).GetChild(currentMask).gameObject.SetActive(true);
        demSkin.transform.GetChild(0).GetChild(1).GetChild(currentBody).gameObject.SetActive(true);
        demSkin.transform.GetChild(0).GetChild(2).GetChild(currentPants).gameObject.SetActive(true);

    }


}
