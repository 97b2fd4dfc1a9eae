/*
 * Starts a screen fade through the shared Fader instance, waits 1.2 seconds of scaled time, then
 * loads the Descent scene.
 */
using UnityEngine.SceneManagement;
using System.Collections;
using UnityEngine;

public class MenuDismaunt : MonoBehaviour
{

    public void Awake()
    {
    }
    public void LoadLevel()
    {
        StartCoroutine(ILoadLevel());
    }
    public IEnumerator ILoadLevel()
    {
        Fader.instance.Fade(0.1f);
        yield return new WaitForSeconds(1.2f);
        SceneManager.LoadScene("Descent");
    }
}
