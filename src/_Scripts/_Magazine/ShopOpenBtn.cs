/*
 * Opens and closes the shop panel with a CanvasGroup alpha fade. Both public methods stop this
 * component's coroutines before starting a fade, so an opening fade and a closing fade never run
 * at the same time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ShopOpenBtn : MonoBehaviour
{

    [SerializeField]
    GameObject panel;

    public static ShopOpenBtn instance;

    private void Awake()
    {
        instance = this;
    }

    public void showMagazine(){
        // The shop opens only while the current controller is not running.
        if (!GameController.instance.currentController.runningB){
            StopAllCoroutines();
            panel.SetActive(true);
            StartCoroutine(IshowMagazin(0.05f));
        }
    }

    public void UnshowMagazine()
    {
        StopAllCoroutines();
        StartCoroutine(IUnshowMagazin(0.05f));
    }


    IEnumerator IshowMagazin(float speed){
        panel.GetComponent<CanvasGroup>().alpha = 0;
        // With speed 0.05, alpha rises in steps of 0.05 over about twenty fixed updates and is
        // then set to exactly 1.
        for(float i = 0;i<1;i+=speed){
            panel.GetComponent<CanvasGroup>().alpha = i;
            yield return new WaitForFixedUpdate();
        }
        panel.GetComponent<CanvasGroup>().alpha = 1;
    }

    IEnumerator IUnshowMagazin(float speed)
    {
        panel.GetComponent<CanvasGroup>().alpha = 1;
        for (float i = 1; i > 0; i -= speed)
        {
            panel.GetComponent<CanvasGroup>().alpha = i;
            yield return new WaitForFixedUpdate();
        }
        // The panel is deactivated only after the fade-out finishes.
        panel.SetActive(false);
    }
}
