/*
 * Drives a charge bar that fills and empties in a loop until over is set, then fades the bar out
 * and deactivates its object. The static instance lets other scripts call ChangeForce and
 * FadeForceBar.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ProgressForce : MonoBehaviour {
     RectTransform barTransform;
    float temp;
    bool check = true;
    float alpha = 255;
    [HideInInspector]
    public bool over;
    [HideInInspector]
    public Image barImage;
    private CanvasGroup barBack;
    public static ProgressForce instance;
    // Use this for initialization
    public ProgressForce()
    {
        instance = this;
    }
    void Awake()
    {
        instance = this;
        barImage = GetComponent<Image>();
        barBack = GetComponent<CanvasGroup>();
    }
	public void ChangeForce () {
		// temp moves 2 per second of scaled time, so a sweep from 0 to 1 takes 0.5 s. Both
		// branches run in one call, so the call that passes a limit flips check and steps back at
		// once: 0.99 + 0.02 = 1.01, then back to 0.99.
		if(check && !over)
        {
            temp+= Time.deltaTime*2;
            barImage.fillAmount = temp;
            if(temp >= 1)
            {
                check = false;
            }
        }
        if (!check && !over)
        {
            temp-= Time.deltaTime*2;
            barImage.fillAmount = temp;
            if (temp <= 0)
            {
                check = true;
            }
        }
	}
    
    public IEnumerator Alpha(CanvasGroup barImage)
    {
        if (!over)
        {
            // over is set first, which freezes ChangeForce and makes a second fade call do
            // nothing.
            over = true;
            for (float i = 1; i >= 0; i -= 0.05f)
            {
                barImage.alpha = i;yield return null;
            }
            this.gameObject.SetActive(false);
        }
    }
    public IEnumerator Alpha(Image barImage)
    {
        if (!over)
        {
            over = true;
            for (float i = 1; i >= 0; i -= 0.05f)
            {
                // This version also resets the Image color to white while fading.
                barImage.color = new Color(1,1,1, i);
                yield return null;
            }
            this.gameObject.SetActive(false);
        }
    }
    public void FadeForceBar()
    {
        StartCoroutine(Alpha(barBack));
    }
}
