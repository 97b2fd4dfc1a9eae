/*
 * Fades this object's CanvasGroup one frame at a time in steps of 0.05. fadeInImage steps alpha
 * down from 1; fadeOutImage steps it up from 0 to 1. fadeOutImage also hooks this object's Button
 * so a click calls disconnectHingeJoint on the BodyPart at child 0 under children 3 and 4 of
 * GameController's current player. The static instance is set in Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Zacep : MonoBehaviour {
    public static Zacep instance;

    private bool fadeInB = false;
    private bool fadeOutB = false;

    private void Start()
    {
        instance = this;
    }
    public void fadeInImage()
    {
        StartCoroutine(EfadeInImage());
    }
    private IEnumerator EfadeInImage()
    {
        CanvasGroup sp = GetComponent<CanvasGroup>();
        for (float i = 1; i >= -1; i -= 0.05f)
        {
            sp.alpha = i;
            yield return null;
        }
        yield return null;
    }
    public void fadeOutImage()
    {
        // Listeners add up: each call registers both handlers again, so after two calls a click
        // runs each disconnect twice.
        GetComponent<UnityEngine.UI.Button>().onClick.AddListener(GameController.instance.player.transform.GetChild(3).transform.GetChild(0).GetComponent<BodyPart>().disconnectHingeJoint);
        GetComponent<UnityEngine.UI.Button>().onClick.AddListener(GameController.instance.player.transform.GetChild(4).transform.GetChild(0).GetComponent<BodyPart>().disconnectHingeJoint);
        StartCoroutine(EfadeOutImage());
    }
    private IEnumerator EfadeOutImage()
    {
        CanvasGroup sp = GetComponent<CanvasGroup>();
        for (float i = 0; i <= 1; i += 0.05f)
        {
            sp.alpha = i;
            yield return null;
        }
        yield return null;
    }
}
