/*
 * Fades a UI panel in and out through its CanvasGroup alpha, in 0.05 steps one frame apart.
 * activated enables the object and fades it in. deAlpha fades it out and then disables the object.
 * Update starts that fade-out by itself once the current controller reports runningB while the
 * panel is shown.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Activate : MonoBehaviour {

	bool actived;
	bool deactived;
	bool fadeInB;
	bool fadeOutB;
	UnityEngine.UI.Button btn;

	void Awake()
	{
		// Raycasts stay off until Ialpha starts a fade-in.
		GetComponent<CanvasGroup> ().blocksRaycasts = false;
	}

	void Update () 
	{
		if (GameController.instance.currentController.runningB && actived) 
		{
			actived = false;
			deAlpha ();
		}
	}

	public IEnumerator IdeAlpha(CanvasGroup barImage)
	{
		for (float i = 1.0f; i >= 0.0f; i -= 0.05f)
		{
			// set color with i as alpha
			barImage.alpha = i;
			yield return null;
		}
		gameObject.SetActive (false);
	}

	public IEnumerator Ialpha(CanvasGroup barImage)
	{
		GetComponent<CanvasGroup> ().blocksRaycasts = true;
		for (float i = 0.0f; i <= 1.0f; i += 0.05f)
		{
			// set color with i as alpha
			barImage.alpha = i;
			yield return null;
		}
	}

	public void deAlpha()
	{
		actived = false;

		// Stops a fade that is still running, so the two fades cannot fight over alpha.
		StopAllCoroutines ();
		StartCoroutine (IdeAlpha(GetComponent<CanvasGroup> ()));
	}

	public void alpha()
	{
		actived = true;

		StopAllCoroutines ();
		StartCoroutine (Ialpha(GetComponent<CanvasGroup> ()));
	}

	public void activated()
	{
		actived = true;
		this.gameObject.SetActive (true);
		alpha ();
	}

	public void deactivated()
	{
		actived = false;
		deAlpha ();
	}
}
