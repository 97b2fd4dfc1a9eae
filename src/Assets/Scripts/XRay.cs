/*
 * Runs a timed x-ray effect: it points the shared GameCamera at a target and triggers BulletTime
 * slow motion for time real seconds, then restores both. currentState cycles Normal, InXRay, Deny,
 * Normal, so a new x-ray can start only after xRaySleep more seconds of cooldown; BulletTime also
 * reads this state.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class XRay : MonoBehaviour {
    public enum XRayState
    {
        Normal,
        InXRay,
        Deny
    }
    [Header("Params:")]
    [SerializeField]
    private bool allowXRay;
    [SerializeField]
    private float time = 5;
    [SerializeField]
    private float bulletPower = 0.3f;
    [SerializeField]
    private float xRaySleep = 2;
   internal XRayState currentState;
    private Transform currentXRayTarget;
	public void PlayXRay(Transform xRayTarget)
    {
        if (!allowXRay)
        {
            return;
        }
        if (currentState == XRayState.Normal)
        {
            currentXRayTarget = xRayTarget;
            StartCoroutine(IPlayXRay());
        }
    }
    IEnumerator IPlayXRay()
    {
        currentState = XRayState.InXRay;
        GameController.instance.gameCamera.xRayTarget = currentXRayTarget;
        GameController.instance.gameCamera.inXRay = true;
        GameController.instance.bulletTime.Bullet(time, bulletPower, true);
        yield return new WaitForSecondsRealtime(time);
        GameController.instance.gameCamera.inXRay= false;
        GameController.instance.gameCamera.xRayTarget = null;
        GameController.instance.bulletTime.Stop();
        currentState = XRayState.Deny;
        // WaitForSeconds uses scaled time, and Stop has just reset timeScale to 1.
        yield return new WaitForSeconds(xRaySleep);
        currentState = XRayState.Normal;
    }
}
