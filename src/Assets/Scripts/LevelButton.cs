/*
 * Level-select button named after its level. A PlayerPrefs value above 0 under that name marks the
 * level as unlocked, which hides child 1 in Awake and lets a click load the level through
 * GameController.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelButton : MonoBehaviour
{

    private Button button;

    void Awake()
    {
        button = GetComponent<Button>();
        button.onClick.AddListener(OnClick);

		if (PlayerPrefs.GetInt(name) > 0)
		{
            transform.GetChild(1).gameObject.SetActive(false);
		}

    }

    void OnClick()
    {
		if (PlayerPrefs.GetInt(name) > 0)
		{
			GameController.instance.LoadFirstLevel(name);
		}
    }

}
