/*
 * Registers itself as the shared instance. On request, it counts the shown score up from zero to
 * GameController's Score over about 100 frames, under a localized label.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using SmartLocalization;
public class ScoreDamageOut : MonoBehaviour {

    public static ScoreDamageOut instance;
    private Text text;


    private void Awake()
    {
        instance = this;
        text = GetComponent<Text>();
    }

    public void scoreDamageOut()
    {
        StartCoroutine(IscoreDamageOut());
    }

    IEnumerator IscoreDamageOut()
    {


        for (float i = 0; i <= 1.0f; i += 0.01f)
        { 
            // The cast truncates, so a Score of 250 at i = 0.5 shows 125.
            text.text = LanguageManager.Instance.GetTextValue("SCORE DAMAGE")+":" + (int)(GameController.instance.Score * i);
            yield return null;
        }
    }
}
