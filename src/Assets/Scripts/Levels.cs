/*
 * Unlocks level-select buttons from PlayerPrefs: each button's GameObject name is its key, and a
 * stored value above 0 makes it clickable. Awake zeroes every key while firstStart reads 0,
 * unlocks the first button of each list, then applies the stored values through LoadLevels.
 */
using UnityEngine;

public class Levels : MonoBehaviour {

	public static Levels instance;

	[SerializeField]
	private GameObject destroyLevelContent;
	[SerializeField]
	private GameObject safelevelsContent;
	
	private void Awake () {
		instance = this;

		if (PlayerPrefs.GetInt ("firstStart") == 0) {
			for (int i = 0; i < destroyLevelContent.transform.childCount; i++) {
				PlayerPrefs.SetInt (destroyLevelContent.transform.GetChild (i).name, 0);
				Debug.Log (destroyLevelContent.transform.GetChild (i).name);
			}
			for (int i = 0; i < safelevelsContent.transform.childCount; i++) {
				PlayerPrefs.SetInt (safelevelsContent.transform.GetChild (i).name, 0);
				Debug.Log (safelevelsContent.transform.GetChild (i).name);
			}
		}
		// Runs on every Awake, so the first level in each list is unlocked even right after the
		// reset above.
		PlayerPrefs.SetInt (destroyLevelContent.transform.GetChild (0).name, 1);
		PlayerPrefs.SetInt (safelevelsContent.transform.GetChild (0).name, 1);

		LoadLevels ();
	}

	public void LoadLevels() {
		for (int i = 0; i < destroyLevelContent.transform.childCount; i++) {
			// A missing key reads 0, so unknown levels stay locked; a stored 1 enables the button.
			if (PlayerPrefs.GetInt (destroyLevelContent.transform.GetChild (i).name) <= 0) {
				destroyLevelContent.transform.GetChild (i).GetComponent<UnityEngine.UI.Button> ().interactable = false;
			} else {
				destroyLevelContent.transform.GetChild (i).GetComponent<UnityEngine.UI.Button> ().interactable = true;
			}
		}
		for (int i = 0; i < safelevelsContent.transform.childCount; i++) {
			if (PlayerPrefs.GetInt (safelevelsContent.transform.GetChild (i).name) <= 0) {
				safelevelsContent.transform.GetChild (i).GetComponent<UnityEngine.UI.Button> ().interactable = false;
			} else {
				safelevelsContent.transform.GetChild (i).GetComponent<UnityEngine.UI.Button> ().interactable = true;
			}
		}
	}
}
