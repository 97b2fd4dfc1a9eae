/*
 * Slows the whole game by lowering Time.timeScale for a set number of real seconds, then restores
 * normal speed. The BulletState flag keeps ordinary requests from stacking: they are ignored while
 * a slowdown runs and, in single-player, while the shared XRay is not in its Normal state. X-ray
 * requests instead cancel any running slowdown and start their own, and XRay calls Stop itself
 * when its effect ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BulletTime : MonoBehaviour {
    public bool isMP;
    
    public bool allowBulletTime = true;
    public float bulletTime = 2;
    public float bulletPower = 0.2f;

    private enum BulletState
    {
        Normal,
        InBullet
    }
    private BulletState currentState;
    private float bulletTimer;
	void Awake () {
        Time.timeScale = 1;
        currentState = BulletState.Normal;
    }
    public void Bullet(float time,float power, bool isXRay)
    {
        if (!isXRay)
        {
            if (!allowBulletTime)
            {
                return;
            }
            if (!isMP)
            {
                if (currentState == BulletState.Normal && GameController.instance.xRay.currentState == XRay.XRayState.Normal)
                {
                    bulletTimer = time;
                    StartCoroutine(IBulletTime(power));
                }
            }
            else
            {
                if (currentState == BulletState.Normal)
                {
                    bulletTimer = time;
                    StartCoroutine(IBulletTime(power));
                }
            }

        }
        else
        {
            // Stopping the running countdown lets the x-ray duration and power replace it.
            StopAllCoroutines();
            bulletTimer = time;
            StartCoroutine(IBulletTime(power));
        }
    }
    public void Bullet()
    {
        Bullet(bulletTime, bulletPower, false);
    }

    IEnumerator IBulletTime(float power)
    {
        currentState = BulletState.InBullet;

        Time.timeScale = power;
        while (bulletTimer > 0)
        {
            // Counting in unscaled time keeps the duration in real seconds: with power 0.2, a 2
            // second slowdown covers only 0.4 seconds of game time.
            bulletTimer -= Time.unscaledDeltaTime;
            yield return null;
        }
        Stop();

    }
    public void Stop()
    {
        Time.timeScale = 1;
        currentState = BulletState.Normal;
    }
}
