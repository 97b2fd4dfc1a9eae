/*
 * Fades the alpha of this object's Image in or out through coroutines, reachable by other scripts
 * through the static instance. Each call stops any running fade first, so two fades never fight
 * over the color.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class Fader : MonoBehaviour {
    private Image image;
    [SerializeField]
    private bool autoUnFade;
    public static Fader instance;
    void Awake()
    {
        instance = this;
        image = GetComponent<Image>();
        if (autoUnFade)
        {
            UnFade();
        }
    }
	public void Fade(float speed=0.1f)
    {
        StopAllCoroutines();
        StartCoroutine(IFade(speed));
    }
    public void UnFade(float speed = 0.1f)
    {
        StopAllCoroutines();
        StartCoroutine(IUnFade(speed));
    }
    IEnumerator IFade(float speed)
    {
        Color color = image.color;
        color.a = 0;
        // Alpha rises by speed per physics step: the default 0.1 takes about ten steps, then alpha
        // is forced to exactly 1 to absorb float drift. A speed of zero or less never leaves the
        // loop.
        for (float i = 0; i < 1; i+=speed)
        {
            
            color.a = i;
            image.color = color;
            yield return new WaitForFixedUpdate();
        }
        color.a = 1;
        image.color = color;
    }
    IEnumerator IUnFade(float speed)
    {
        Color color = image.color;
        color.a = 1;
        for (float i = 1; i > 0; i -= speed)
        {
            color.a = i;
            image.color = color;
            yield return new WaitForFixedUpdate();
        }
        color.a = 0;
        image.color = color;
    }
}
