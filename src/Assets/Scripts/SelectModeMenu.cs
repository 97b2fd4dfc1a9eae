/*
 * Shows the destroy or safe level panel: one frame later it activates the panel and unfades the
 * FadeGroup on this object. CloseChanged hides both panels after one second of real time. Each
 * panel also has a lock flag: locking only sets the flag, and unlocking clears it and hides that
 * panel.
 */
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class SelectModeMenu : MonoBehaviour
{
    private bool lockedDestroy;
    private bool lockedSafe;
    Animator animator;
    [SerializeField]
    private GameObject destroyLevel;
    [SerializeField]
    private GameObject safeLevel;
    private void Start()
    {

    }
    public void ShowDestroyLevels()
    {
        StartCoroutine(IShowDestroyLevels());
    }
    public void ShowSafeLevels()
    {
        StartCoroutine(IShowSafeLevels());
    }
    IEnumerator IShowDestroyLevels()
    {
        // Both show coroutines wait one frame first. The destroy path activates its panel before
        // the unfade; the safe path activates it after.
        yield return null;
        destroyLevel.SetActive(true);
        GetComponent<FadeGroup>().UnFade(0.05f);
    }
    IEnumerator IShowSafeLevels()
    {
        yield return null;
        GetComponent<FadeGroup>().UnFade(0.05f);
        safeLevel.SetActive(true);
    }

    /// <summary>
    /// Setting the flag is the only effect here; it marks the panel for the matching UnLock call.
    /// </summary>
    private void LockedDestroy(Button btn)
    {
        if (!lockedDestroy)
        {
            lockedDestroy = true;
        }
    }
    private void LockedSafe(Button btn)
    {
        if (!lockedSafe)
        {
            lockedSafe = true;
        }
    }
    private void UnLockDestroy(Button btn)
    {
        // Does nothing unless the destroy flag was set, so the panel is hidden only after a
        // matching LockedDestroy.
        if (lockedDestroy)
        {
            lockedDestroy = false;

            destroyLevel.SetActive(false);
        }
    }
    private void UnLockSafe(Button btn)
    {
        // Does nothing unless the safe flag was set, so the panel is hidden only after a matching
        // LockedSafe.
        if (lockedSafe)
        {
            lockedSafe = false;
            safeLevel.SetActive(false);
        }
    }

    public void CloseChanged()
    {
        StartCoroutine(ICloseChanged());
    }

    public IEnumerator ICloseChanged()
    {
        // Uses real time, so the close still finishes when Time.timeScale is zero or reduced.
        yield return new WaitForSecondsRealtime(1.0f);
        Debug.Log("AHUEAT");
        safeLevel.SetActive(false);
        destroyLevel.SetActive(false);
    }
}
