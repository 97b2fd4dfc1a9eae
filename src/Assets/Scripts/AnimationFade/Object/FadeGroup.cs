/*
 * Fades a CanvasGroup in or out over frames, and starting either fade stops the one already
 * running. Raycast blocking turns on before a fade-in and off after a fade-out, while
 * interactability changes in the opposite order.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class FadeGroup : MonoBehaviour {

    [SerializeField] CanvasGroup canvasGroup;

    public void UnFade(float speed = 0.02f)
    {
        StopAllCoroutines();
        StartCoroutine(IUnFade(speed));
    }

    public void Fade(float speed = 0.02f)
    {
        StopAllCoroutines();
        StartCoroutine(IFade(speed));
    }

    IEnumerator IUnFade(float speed)
    {
        canvasGroup.blocksRaycasts = true;

        // One step per frame, so the default 0.02 takes about 50 frames; alpha is then set exactly
        // to 1.
        for (float i = 0; i < 1; i += speed)
        {

            canvasGroup.alpha = i;
            yield return null;
        }
        canvasGroup.alpha = 1f;
        canvasGroup.interactable = true;
    }

    IEnumerator IFade(float speed)
    {
        canvasGroup.interactable = false;

        for (float i = 1; i > 0; i -= speed)
        {
            canvasGroup.alpha = i;
            yield return null;
        }

        canvasGroup.alpha = 0f;
        canvasGroup.blocksRaycasts =false;

    }

}
