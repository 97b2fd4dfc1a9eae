/*
 * Arena HUD on the same object as Arena. NewKill writes Arena's kill count into the label and
 * plays the NewKill animation. GoMainMenu shows the loading screen, waits 1.2 seconds of scaled
 * time, then loads the MainMenu scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class ArenaUI : MonoBehaviour {

    public CanvasGroup killsGroup;
    public UnityEngine.UI.Text killsLabel;
    public Animator killsAnimator;

    private Arena arena;

    void Awake()
    {
        arena = GetComponent<Arena>();
    }

    public void NewKill()
    {
        killsLabel.text = arena.killedEnemys + string.Empty;
        killsAnimator.Play("NewKill");
    }

    public void GoMainMenu()
    {
        StartCoroutine(IGoMainMenu());
    }

    IEnumerator IGoMainMenu()
    {
        Loading.instance.Show();
        yield return new WaitForSeconds(1.2f);
        SceneManager.LoadScene("MainMenu");
    }

}
