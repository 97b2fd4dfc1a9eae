/*
 * Wires a button to one rewarded-ad action chosen by the serialized index i: 0 unlocks and loads
 * the next level, 1 pays a cycling money reward, 2 shows an interstitial, and 3 multiplies the
 * level's money reward. The button is interactable only while AdsMaster reports a reward ready,
 * which is checked every frame. Each rewarded action pays out inside the ShowReward callback, and
 * only when that callback reports success, so an ad that does not succeed gives nothing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using cdi.ad;
using System;

public class AutoOnClick : MonoBehaviour
{
    [SerializeField] private int i;
    public Sprite x2;
    public Sprite x3;
    public Sprite x4;

    private Button btn;
    private int score;
    void Awake()
    {
        btn = GetComponent<Button>();
        switch (i)
        {
            case 0: btn.onClick.AddListener(ShowNextLevel); break;
            case 1: btn.onClick.AddListener(ShowMoney); break;
            case 2: btn.onClick.AddListener(ShowInt); break;
            case 3:
                {
                    // ShowX chooses the multiplier sprite. Odd values 1 to 9 show x2; 2, 6, 8 and
                    // 10 show x3; 4 shows x4. Anything else, including 0 or values above 10,
                    // resets ShowX to 0 and shows x2. ShowAdToX2 later reads this same score.
                    score = PlayerPrefs.GetInt("ShowX");
                    Debug.Log("SCORE:" + score);
                    btn.onClick.AddListener(ShowAdToX2);
                    if (score == 1 || score == 3 || score == 5 || score == 7 || score == 9)
                    {
                        GetComponent<Image>().sprite = x2;
                        Debug.Log("X2");
                    }
                    else if (score == 2 || score == 6 || score == 8 || score == 10)
                    {
                        GetComponent<Image>().sprite = x3;
                        Debug.Log("X3");
                    }
                    else if (score == 4)
                    {
                        GetComponent<Image>().sprite = x4;
                        Debug.Log("X4");
                    }
                    else
                    {
                        PlayerPrefs.SetInt("ShowX", 0);
                        GetComponent<Image>().sprite = x2;
                        Debug.Log("X2");
                    }
                        break;
                }
        }

    }

    void Update()
    {
        // Polled every frame, so the button enables itself as soon as HasReward turns true.
        if (AdsMaster.HasReward())
        {
            btn.interactable = true;
        }
        else
        {
            btn.interactable = false;
        }
    }

    void ShowNextLevel()
    {
        AdsMaster.ShowReward(delegate (bool success) {
            if (success)
            {
                string sceneName = SceneManager.GetActiveScene().name;
                string[] sceneNameN;
                string split = string.Empty;
                // The scene name is split on P, or else on K, and the part before the letter is
                // parsed as an int, which throws if it is not a number. For example, "4P" gives
                // "4", so level "5P" is marked unlocked in PlayerPrefs and then loaded.
                if (sceneName.Contains("P"))
                {
                    sceneNameN = sceneName.Split('P');
                    split = "P";
                }
                else
                {
                    sceneNameN = sceneName.Split('K');
                    split = "K";
                }
                PlayerPrefs.SetInt((int.Parse(sceneNameN[0]) + 1) + split, 1);
                GameController.instance.LoadFirstLevel((int.Parse(sceneNameN[0]) + 1) + split);
            }
        });
        Debug.Log("SNL");
        
    }
    void ShowMoney()
    {
        AdsMaster.ShowReward(delegate (bool success) {
            if (success)
            {
                // ShowADToMoney cycles 0 to 4 and back to 0, paying 999, 639, 845, 723 and 820 in
                // turn and showing each amount in the money window. A stored value outside 0 to 4
                // matches no case, so nothing is paid and the counter is left unchanged.
                switch (PlayerPrefs.GetInt("ShowADToMoney"))
                {
                    case 0:
                        PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") + 999);
                        ShowMoneyWindow.instance.ShowInfoWindow(999);
                        PlayerPrefs.SetInt("ShowADToMoney", 1);
                        break;
                    case 1:
                        PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") + 639);
                        ShowMoneyWindow.instance.ShowInfoWindow(639);
                        PlayerPrefs.SetInt("ShowADToMoney", 2);
                        break;
                    case 2:
                        PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") + 845);
                        ShowMoneyWindow.instance.ShowInfoWindow(845);
                        PlayerPrefs.SetInt("ShowADToMoney", 3);
                        break;
                    case 3:
                        PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") + 723);
                        ShowMoneyWindow.instance.ShowInfoWindow(723);
                        PlayerPrefs.SetInt("ShowADToMoney", 4);
                        break;
                    case 4:
                        PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") + 820);
                        ShowMoneyWindow.instance.ShowInfoWindow(820);
                        PlayerPrefs.SetInt("ShowADToMoney", 0);
                        break;
                }
            }
        });
        Debug.Log("SM");
        
    }
    void ShowInt()
    {
        // The interstitial is gated on the rewarded-ad check and is shown with no callbacks.
        if (AdsMaster.HasReward()) {
            AdsMaster.ShowInterstitial(null, null);
        }
        Debug.Log("SI");
    }

    public void ShowAdToX2()
    {
        AdsMaster.ShowReward(delegate (bool success) {
            if (success)
            {
                // The level's base reward is stored under the scene name plus "M", and the extra
                // paid here matches the sprite chosen in Awake. For example, with score 2 and a
                // base of 100, the wallet gains 200 and the label shows 300, the base plus the
                // bonus. The else branch pays like the x2 case.
                if (score == 1 || score == 3 || score == 5 || score == 7 || score == 9)
                {
                    PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") + PlayerPrefs.GetInt(SceneManager.GetActiveScene().name + "M"));
                    ShowComplete.instance.moneyScore.text = (PlayerPrefs.GetInt(SceneManager.GetActiveScene().name + "M") + PlayerPrefs.GetInt(SceneManager.GetActiveScene().name + "M")).ToString();
                }
                else if (score == 4)
                {
                    PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") + (PlayerPrefs.GetInt(SceneManager.GetActiveScene().name + "M") * 3));
                    ShowComplete.instance.moneyScore.text = (PlayerPrefs.GetInt(SceneManager.GetActiveScene().name + "M") + PlayerPrefs.GetInt(SceneManager.GetActiveScene().name + "M") * 3).ToString();
                }
                else if (score == 2 || score == 6 || score == 8 || score == 10)
                {
                    PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") + (PlayerPrefs.GetInt(SceneManager.GetActiveScene().name + "M") * 2));
                    ShowComplete.instance.moneyScore.text = (PlayerPrefs.GetInt(SceneManager.GetActiveScene().name + "M") + PlayerPrefs.GetInt(SceneManager.GetActiveScene().name + "M") * 2).ToString();
                }
                else
                {
                    PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") + PlayerPrefs.GetInt(SceneManager.GetActiveScene().name + "M"));
                    ShowComplete.instance.moneyScore.text = (PlayerPrefs.GetInt(SceneManager.GetActiveScene().name + "M") + PlayerPrefs.GetInt(SceneManager.GetActiveScene().name + "M")).ToString();
                }
                // The button hides itself after a successful reward, so it cannot be pressed again
                // until something reactivates it.
                this.gameObject.SetActive(false);
            }
        });
    }


}
