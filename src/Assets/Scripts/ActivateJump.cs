/*
 * Shows a jump button, the child at index Jump, wired to the current controller's jumping method.
 * Start hides the button. Update reveals it and fades its CanvasGroup in, once only, on the first
 * frame the controller's fadeOutB is set. fadeOutImage and fadeInImage fade an Image's alpha up or
 * down. fadeOutImage slows Time.timeScale to 0.3, and fadeInImage sets it back to 1 on every call.
 * Each fade coroutine starts at most once per instance, because its flag is never cleared.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ActivateJump : MonoBehaviour {

	bool actived;
	bool deactived;
	bool fadeInB;
	bool fadeOutB;
	UnityEngine.UI.Button btn;
    [SerializeField] private int Jump;


	void Start () 
	{
		btn = transform.GetChild (Jump).GetComponent<UnityEngine.UI.Button>();
		btn.onClick.AddListener (GameController.instance.currentController.jumping);
		transform.GetChild (Jump).gameObject.SetActive (false);
	}

	void Update ()
	{
		if (GameController.instance.currentController.fadeOutB && actived == false)
		{
			actived = true;
			transform.GetChild (Jump).gameObject.SetActive (true);
			// Listeners are cleared and added again so the button targets whichever controller is
			// current now, not the one seen in Start.
			btn.onClick.RemoveAllListeners ();
			btn.onClick.AddListener (GameController.instance.currentController.jumping);
			StartCoroutine (Alpha (transform.GetChild (Jump).gameObject.GetComponent<CanvasGroup>()));
		}
	}

	public void fadeInImage(GameObject gameObject)
	{
		Time.timeScale = 1;
		if (!fadeInB) 
		{
			fadeInB = true;
			StartCoroutine(EfadeInImage (gameObject));
		}

	}

	private IEnumerator EfadeInImage(GameObject gameObject)
	{
		var sp = gameObject.GetComponent<UnityEngine.UI.Image>();
		var defColor = sp.color;
		for (float i = 1; i >= -1; i -= 0.05f) 
		{
			sp.color = new Color(defColor.r, defColor.g, defColor.b, i);
			yield return null;
			
		}
		yield return null;
	}

	public void fadeOutImage(GameObject gameObject)
	{
		if (!fadeOutB) 
		{
			fadeOutB = true;
			Time.timeScale = 0.3f;
			StartCoroutine(EfadeOutImage(gameObject));
		}
	}

	private IEnumerator EfadeOutImage(GameObject gameObject)
	{
		var sp = gameObject.GetComponent<UnityEngine.UI.Image>();
		var defColor = sp.color;
		for (float i = 0; i <= 1; i += 0.05f) 
		{
			sp.color = new Color(defColor.r, defColor.g, defColor.b, i);
			yield return null;

		}
		yield return null;
	}

	public IEnumerator Alpha(CanvasGroup barImage)
	{
		for (float i = 0.0f; i <= 1; i += 0.05f)
		{
			// set color with i as alpha
			barImage.alpha = i;
			yield return null;
		}
	}
}
