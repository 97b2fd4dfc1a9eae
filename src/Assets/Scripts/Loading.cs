/*
 * Singleton loading screen that plays the Show or Hide animator state; scene-loading coroutines
 * elsewhere call Loading.instance.Show and wait 1.2 seconds before loading.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Loading : MonoBehaviour {
	public static Loading instance;

	[SerializeField]
	private bool autoHide = false;
	private float autoHideDelay = 0f;
	private bool autoShow = false;
	private float autoShowDelay = 0f;

	private Animator anim; 

	private void Awake () {
		instance = this;

		anim = GetComponent<Animator> ();

		if (autoShow) {
			Invoke ("Show", autoShowDelay);
		}

		if (autoHide) {
			Invoke ("Hide", autoHideDelay);
		}
	}


	public void Show() {
		anim.Play ("Show");
	}

	public void Hide() {
		anim.Play ("Hide");
	}
}
