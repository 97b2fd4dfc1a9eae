/*
 * Ends the running level as a win or a loss, judged each frame from GameController's score and the
 * speed of the player's head body. A win needs the score to reach scoreComplete while the head is
 * nearly still. A loss comes when the jumping flag is set with the head stopped, or when the score
 * reaches scoreFail. Either way, end is set to stop further checks and a coroutine rechecks later.
 * It then fades in a panel, counts up a reward read from PlayerPrefs under the scene name plus
 * "M", and adds it to "Money"; if the recheck fails, end is cleared so Update can try again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

public class ShowComplete : MonoBehaviour
{
    [SerializeField] private CanvasGroup groupLevelComplete;
    [SerializeField] private CanvasGroup groupLevelFail;
    public int scoreComplete;
    internal GameObject player;
    internal GameObject finish;
    public bool end;
    public GameObject completeLevelUI;
    [SerializeField] public Text moneyScore;
    /// <summary>
    /// Zero-based index of this level, used to decide whether winning unlocks the next one.
    /// </summary>
    private int openLevel;

    public static ShowComplete instance;

    [HideInInspector]
    public Rigidbody2D headRB;
    [HideInInspector]
    public BodyPart headBP;

    public int scoreFail = 9999;
    public bool falling = false;
    [HideInInspector]
    public bool resultfalling = false;
    private GameObject loseMoney;
    private void Awake()
    {
        instance = this;
        player = GameObject.FindGameObjectWithTag("Player");
        // The head is taken as child 0 of the player. RefreshHead and retargedHead repeat this
        // lookup when another player object is in use.
        headRB = player.transform.GetChild(0).GetComponent<Rigidbody2D>();
        headBP = player.transform.GetChild(0).GetComponent<BodyPart>();
        finish = GameObject.FindGameObjectWithTag("finish");
       
        loseMoney = GameObject.FindGameObjectWithTag("LoseTextMoney");
        completeLevelUI.SetActive(false);
        groupLevelFail.gameObject.SetActive(false);
        moneyScore.text = ": 0";

        // The level index comes from the last character of the scene name: a name ending in '3'
        // gives '3' - '1' = 2. Only a single trailing digit is read.
        char lastChar = SceneManager.GetActiveScene().name[(SceneManager.GetActiveScene().name.Length - 1)];
        openLevel = lastChar - '1';

        Debug.Log(openLevel);
    }
    public void RefreshHead()
    {
        player = GameController.instance.player;
        headRB = player.transform.GetChild(0).GetComponent<Rigidbody2D>();
        headBP = player.transform.GetChild(0).GetComponent<BodyPart>();
    }
    void Update()
    {
        // The win check runs before the fail check, and the return keeps both from firing in the
        // same frame.
        if (GameController.instance.Score >= scoreComplete && end == false)
        {
            if (headRB.velocity.magnitude < 0.5f && resultfalling == false)
            {
                completeLevelUI.SetActive(true);
                end = true;
                ShowResult();
                return;
            }
        }
        // The fail path needs the head at 0.1 or slower, stricter than the 0.5 used for a win.
        if ((GameController.instance.currentController.jumpingB && headRB.velocity.magnitude <= 0.1f && end == false)||(GameController.instance.Score >= scoreFail && falling == false && end == false))
        {
            end = true;
            Debug.Log("CHEZA:" + this.player.name);
            ShowFail();

        }
    }

    public virtual void ShowResult()
    {
        // The counter rises by one only while it is at most this level's index, so replaying an
        // earlier level unlocks nothing. For example, with openLevel 2, a counter of 2 becomes 3,
        // and a counter of 3 stays as it is.
        if (PlayerPrefs.GetInt("OpenedTreningLevels") <= openLevel)
        {
            PlayerPrefs.SetInt("OpenedTreningLevels", PlayerPrefs.GetInt("OpenedTreningLevels") + 1);
        }

        StartCoroutine(IShowResult());        
    }

    /// <summary>
    /// Runs the same unlock step as the overload without a parameter, then starts the matching
    /// coroutine.
    /// </summary>
    public virtual void ShowResult(int Money)
    {
        if (PlayerPrefs.GetInt("OpenedTreningLevels") <= openLevel)
        {
            PlayerPrefs.SetInt("OpenedTreningLevels", PlayerPrefs.GetInt("OpenedTreningLevels") + 1);
        }
        StartCoroutine(IShowResult(Money));
    }

    public virtual void ShowFail()
    {
        StartCoroutine(IShowFail());
    }

    private IEnumerator IShowResult()
    {
        
        yield return new WaitForSeconds(1f);
        // Recheck after one second: if the head has moved again, the win is dropped and end is
        // cleared so Update checks again.
        if (headRB.velocity.magnitude <= 0.5f && resultfalling == false)
        {
            
            resultfalling = true;
            CameraExplosion.instance.Happy();
            yield return new WaitForSeconds(2f);
            // The fade takes about 20 frames as i steps 0, 0.05 … 0.95. The shown count peaks near
            // 95% of the reward, and the full amount is then added to Money.
            for (float i = 0; i < 1f; i += 0.05f)
            {
                moneyScore.text = "Х" + (int)(PlayerPrefs.GetInt(SceneManager.GetActiveScene().name+"M") * i);
                groupLevelComplete.alpha = i;
                yield return null;
            }
            PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") + PlayerPrefs.GetInt(SceneManager.GetActiveScene().name + "M"));
            PlayerPrefs.SetInt("ShowX", PlayerPrefs.GetInt("ShowX") + 1);

            yield return null;


        }
        else
        {
            end = false;
            yield return null;
        }
    }

    private IEnumerator IShowFail()
    {        
        yield return new WaitForSeconds(2f);

        // The fail condition is checked again after two seconds. The falling flag keeps the payout
        // from happening a second time.
        if ((headRB.velocity.magnitude <= 0.1f  && end == true && GameController.instance.Score <= scoreComplete && falling == false) || (GameController.instance.Score >= scoreFail && falling == false))
        {
            falling = true;
            Text text = loseMoney.GetComponent<Text>();
            groupLevelFail.gameObject.SetActive(true);

            for (float i = 0; i < 1f; i += 0.05f)
            {
                // A loss pays a tenth of the level reward: for a reward of 500, the count shows up
                // to 47 and then 50 is added.
                text.text = "Х" + (int)(PlayerPrefs.GetInt(SceneManager.GetActiveScene().name + "M") * i*0.1f);
                groupLevelFail.alpha = i;
                yield return null;
            }
            PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") + (int)(PlayerPrefs.GetInt(SceneManager.GetActiveScene().name + "M") * 0.1f));

        }
        else
        {
            end = false;
            yield return null;
        }

    }
    private IEnumerator IShowResult(int Money)
    {

        yield return new WaitForSeconds(1f);
        if (headRB.velocity.magnitude <= 0.5f && resultfalling == false)
        {

            resultfalling = true;
            CameraExplosion.instance.Happy();
            yield return new WaitForSeconds(2f);
            for (float i = 0; i < 1f; i += 0.05f)
            {
                moneyScore.text = "Х" + (int)(PlayerPrefs.GetInt(SceneManager.GetActiveScene().name + "M") * i);
                groupLevelComplete.alpha = i;
                yield return null;
            }
            PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") + PlayerPrefs.GetInt(SceneManager.GetActiveScene().name + "M"));
            PlayerPrefs.SetInt("ShowX", PlayerPrefs.GetInt("ShowX") + 1);

            yield return null;


        }
        else
        {
            end = false;
            yield return null;
        }
    }
    public void retargedHead()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        headRB = player.transform.GetChild(0).GetComponent<Rigidbody2D>();
        headBP = player.transform.GetChild(0).GetComponent<BodyPart>();
    }
    public void playMatch()
    {
    }

    public void NextLevelToAd()
    {
        // Runs only when the callback reports success. The scene name is split on 'P' or 'K' and
        // the leading number is raised by one, so "4P" becomes "5P". That name is stored in
        // PlayerPrefs with value 1 and loaded.
        cdi.ad.AdsMaster.ShowReward((success) =>
        {
            if (success)
            {
                string actSceneName = SceneManager.GetActiveScene().name;
                string[] strArrName;
                string tag = string.Empty;
                if (actSceneName.Contains("P"))
                {
                    strArrName = actSceneName.Split('P');
                    tag = "P";
                }
                else
                {
                    strArrName = actSceneName.Split('K');
                    tag = "K";
                }
                PlayerPrefs.SetInt(((int.Parse(strArrName[0]) + 1) + tag), 1);
                GameController.instance.LoadFirstLevel((int.Parse(strArrName[0]) + 1) + tag);
            }
        });
        
    }
}
