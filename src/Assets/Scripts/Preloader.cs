/*
 * On Start, keeps this object across scene loads, applies resolution setting 12 through
 * GameSettings, then loads MainMenuKiller asynchronously.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

public class Preloader : MonoBehaviour {

    private void Start ()
    {
        DontDestroyOnLoad (gameObject);
        GameSettings.Instance.OnResolution (12);
        SceneManager.LoadSceneAsync ("MainMenuKiller");
    }
}
