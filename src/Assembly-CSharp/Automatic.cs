/*
 * Fires bullets from a weapon that sits under a parent object, with two firing paths that share
 * one cooldown timer. Shoot fires at once when called directly: it resets the timer and briefly
 * changes the global time scale. FixedUpdate advances the timer and, while the parent is on layer
 * 9, calls ShootBoot, which fires only after the timer reaches shootingSpeed. Each bullet is
 * loaded from Resources as "Weapons/Bullet" plus pref, placed at shootingPos, set to ignore this
 * weapon's collider and pushed the way the weapon faces.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Automatic : Weapon
{
    public int bullets;
    public float shootingSpeed;
    public float recoil;

    public float bulletSpeed;

    public Transform shootingPos;

    /// <summary>
    /// Seconds since the last shot; both firing paths set it back to zero.
    /// </summary>
    private float timerToShoot;
    public string pref = string.Empty;
    private Rigidbody2D parentRb;

    public void Awake()
    {
        Button shootButton = GameObject.FindGameObjectWithTag("ShootBtn").GetComponent<Button>();
    }

    void FixedUpdate()
    {
        parentRb = transform.parent.GetComponent<Rigidbody2D>();

        timerToShoot += Time.deltaTime;

        if (transform.parent.gameObject.layer == 9)
        {
            ShootBoot();
        }
    }

    public void Shoot()
    {
        timerToShoot = 0;
        GameObject bulletObj = (GameObject)Instantiate(Resources.Load("Weapons/Bullet" + pref));
       
        bulletObj.transform.position = shootingPos.position;

        Rigidbody2D bulletRb = bulletObj.GetComponent<Rigidbody2D>();

        Physics2D.IgnoreCollision(bulletRb.GetComponent<Collider2D>(), GetComponent<Collider2D>());

        // A negative x scale means the weapon is mirrored, so the bullet goes along -right. With
        // right = (1,0) and a flipped scale, diff is (-1,0) and rot_z comes out as 180 degrees.
        Vector3 diff = transform.localScale.x > 0 ? transform.right : -transform.right;
        bulletRb.AddForce(diff * bulletSpeed);
        float rot_z = Mathf.Atan2(diff.y, diff.x) * Mathf.Rad2Deg;
        bulletRb.transform.rotation = Quaternion.AngleAxis(rot_z, Vector3.forward);

        StartCoroutine(ISlowTime());
    }
    public void ShootBoot()
    {
        if (timerToShoot >= shootingSpeed)
        {
            timerToShoot = 0;

            GameObject bulletObj = (GameObject)Instantiate(Resources.Load("Weapons/Bullet" + pref));
            bulletObj.transform.position = shootingPos.position;

            Rigidbody2D bulletRb = bulletObj.GetComponent<Rigidbody2D>();

            Physics2D.IgnoreCollision(bulletRb.GetComponent<Collider2D>(), GetComponent<Collider2D>());

            Vector3 diff = transform.localScale.x > 0 ? transform.right : -transform.right;
            bulletRb.AddForce(diff * bulletSpeed);
            float rot_z = Mathf.Atan2(diff.y, diff.x) * Mathf.Rad2Deg;
            bulletRb.transform.rotation = Quaternion.AngleAxis(rot_z, Vector3.forward);
        }
    }

    private IEnumerator ISlowTime()
    {
        // shootingSpeed is both the time scale and the wait. WaitForSeconds counts scaled time, so
        // a value of 0.2 slows the game to 20% for about one real second.
        Time.timeScale = shootingSpeed;
        yield return new WaitForSeconds(shootingSpeed);
        Time.timeScale = 1f;
    }

}
