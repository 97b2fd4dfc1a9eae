/*
 * Reveals the fire button once the player jumps: while jumpingB holds, each frame looks up
 * Hand_Upper, and the first time a weapon with an Automatic component is found, its Shoot is
 * hooked to this button and the CanvasGroup fades in. The over flag makes the hookup and fade
 * happen once, even though a new coroutine starts on every jumping frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class AlphaOut : MonoBehaviour {
    private GameObject weapons;
    private Button btnShoot;
    CanvasGroup cg;
	// Use this for initialization
	void Start () {
        player = GameController.instance.currentController;
        cg = GetComponent<CanvasGroup>();
        btnShoot = GetComponent<Button>();
    }
    bool over = false;
	// Update is called once per frame
	void Update () {
        if (player.jumpingB)
        {
            ShowBtn();
        }
        
	}
   private PlayerAnimatorController player;
    void ShowBtn()
    {
        // GameObject.Find runs every jumping frame and returns null when no active Hand_Upper
        // exists.
        weapons = GameObject.Find("Hand_Upper");
        StartCoroutine(IShowBtn());
    }
    IEnumerator IShowBtn()
    {
        
        // The default weapon slot is the third child of Hand_Upper; over is set before the fade,
        // so coroutines started on later frames skip this branch.
        if (!over && weapons != null && weapons.transform.childCount >= 3 && weapons.transform.GetChild(2).GetComponent<Automatic>() != null)
        {
            over = true;
            btnShoot.onClick.AddListener(weapons.transform.GetChild(2).GetComponent<Automatic>().Shoot);
            // Alpha steps by 0.05 per frame, about twenty frames to full.
            for (float i = 0; i <= 1; i += 0.05f)
            {
                cg.alpha = i; yield return null;
            }
            yield return null;
        }
        else
        {
            if (weapons == null) yield break;
            // For the listed characters, named by Hand_Upper's grandparent, the weapon sits in the
            // first child instead.
            if (weapons.transform.parent.parent.name == "PlayerHulk" || weapons.transform.parent.parent.name == "PlayerIron" || weapons.transform.parent.parent.name == "PlayerKloun" || weapons.transform.parent.parent.name == "PlayerOMON" || weapons.transform.parent.parent.name == "PlayerSpider" || weapons.transform.parent.parent.name == "PlayerMine" || weapons.transform.parent.parent.name == "PlayerRobotYellow" || weapons.transform.parent.parent.name == "PlayerRobotGreen" || weapons.transform.parent.parent.name == "PlayerRobotBlue" || weapons.transform.parent.parent.name == "PlayerRobotGrey" || weapons.transform.parent.parent.name == "PlayerRobotRed")
            {
                if (!over && weapons != null && weapons.transform.childCount >= 1 && weapons.transform.GetChild(0).GetComponent<Automatic>() != null)
                {
                    over = true;
                    btnShoot.onClick.AddListener(weapons.transform.GetChild(0).GetComponent<Automatic>().Shoot);
                    for (float i = 0; i <= 1; i += 0.05f)
                    {
                        cg.alpha = i; yield return null;
                    }
                    yield return null;
                }
            }
            // Logged on every pass through this branch, including after over is set.
            Debug.Log(weapons.transform.parent.parent.name);
            yield return null;
        }
    }
}
