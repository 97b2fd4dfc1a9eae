/*
 * Disables this button when the number at the start of the current scene's name, before P or else
 * K, is below 10. Otherwise it leaves the button enabled and hides child 1. For example, scene
 * "12K" parses as 12, so the child is hidden. int.Parse throws if the leading part is not a
 * number.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class FifteenLvl : MonoBehaviour {

	void Start ()
    {

        string sceneName = SceneManager.GetActiveScene().name;
        string[] sceneNameN;
        string split = string.Empty;
        if (sceneName.Contains("P"))
        {
            sceneNameN = sceneName.Split('P');
            split = "P";
        }
        else
        {
            sceneNameN = sceneName.Split('K');
            split = "K";
        }
        Debug.Log("AAAA:" + sceneNameN[0]);
        if (int.Parse(sceneNameN[0]) < 10)
        {
            GetComponent<Button>().interactable = false;
        }
        else
        {
            transform.GetChild(1).gameObject.SetActive(false);
        }
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
