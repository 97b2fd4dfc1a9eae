/*
 * Drives the player's run and launch. The Animator bools Running and Jumping are set by keys or by
 * running() and jumping(), and each frame they move the transform. Once the Jump state is reached,
 * the animator is frozen and two child rigidbodies get a single push along the aimed direction.
 * Push strength scales with the ProgressForce bar fill and with a multiplier built from the saved
 * Speed and gear levels. arrowInc and arrowDec tilt the aim arrow and direction within limits
 * widened by the saved Range level. fadeIn and fadeOut fade a sprite's alpha and change the time
 * scale.
 */
using System.Collections;
using UnityEngine;

public class PlayerAnimatorController : MonoBehaviour
{
    private Vector2 direction = new Vector2(1, 0);
    private Animator playerAnimator;
    [SerializeField]
    private float forcePuch = 7500;
    [SerializeField]
    private bool autoforce = true;
    private Rigidbody2D rigidbody;
    private Rigidbody2D rigidbodyTwo;
    private Animation jump;
    private bool push;
    [SerializeField]
    public GameObject arrow;
    public bool fadeInB;
    public bool fadeOutB;
    public bool jumpingB;
    public bool runningB;
    private float diapArrow;
    private float tempArrow = 1;
    private float forceSub = 30;
    private float forceAbill;

    private string KEY_SAVE_SKIN = "Skin";
    private string KEY_SAVE_MASK = "G_Mask";
    private string KEY_SAVE_BODY = "G_Body";
    private string KEY_SAVE_PANTS = "G_Pant";
    private void Awake()
    {
        // Adds one to GAMES_COUNT in PlayerPrefs each time this component wakes.
        PlayerPrefs.SetInt("GAMES_COUNT", PlayerPrefs.GetInt("GAMES_COUNT") + 1);
        // With autoforce on, the inspector value of forcePuch is replaced by 10000.
        if (autoforce == true)
        {
            forcePuch = 10000;
        }
        playerAnimator = GetComponent<Animator>();
        // Depends on child order: children 2 and 1 must carry the Rigidbody2D components that
        // receive the launch force.
        rigidbody = transform.GetChild(2).GetComponent<Rigidbody2D>();
        rigidbodyTwo = transform.GetChild(1).GetComponent<Rigidbody2D>();

        // Each saved Range level widens both arrow limits by 0.05. For example, Range 4 gives 0.2.
        diapArrow = PlayerPrefs.GetInt("Range") * 0.05f;
        // Speed level n gives (n+1)/10 here, so level 4 gives 0.5. running() later overwrites this
        // with an exponential formula.
        forceAbill = ((PlayerPrefs.GetInt("Speed")) + 1)/ 10f;
        push = false;

    }

    private void LateUpdate()
    {
        if (Input.GetKey(KeyCode.D))
        {
            Debug.Log("FUCK");
            playerAnimator.SetBool("Running", true);
        }

        // While running, the player moves 0.2 units right per frame, scaled by timeScale. This
        // stops once Jumping is set.
        if (playerAnimator.GetBool("Running") == true && playerAnimator.GetBool("Jumping")!= true)
        {
            this.transform.position+= new Vector3(0.2f,0,0)*Time.timeScale;
        }

        if (Input.GetKey(KeyCode.Space))
        {
            playerAnimator.SetBool("Jumping", true);
        }

        if (playerAnimator.GetBool("Jumping") == true && playerAnimator.enabled == true)
        {
            direction.Normalize();
            // Gear bonus: each saved gear level is divided by forceSub (30) and weighted, with
            // body 0.5, mask 0.3, pants 1.4 and skin 0.7. Because an int is divided by a float,
            // pants level 3 adds 3/30*1.4 = 0.14. This step repeats every frame while Jumping is
            // set and the animator is still enabled.
            transform.position += new Vector3(direction.x, direction.y, 0) * ProgressForce.instance.barImage.fillAmount*(forceAbill +(PlayerPrefs.GetInt(KEY_SAVE_BODY) / forceSub * 0.5f + PlayerPrefs.GetInt(KEY_SAVE_MASK) / forceSub * 0.3f + PlayerPrefs.GetInt(KEY_SAVE_PANTS) / forceSub * 1.4f + PlayerPrefs.GetInt(KEY_SAVE_SKIN) / forceSub * 0.7f));
            // Uses the arrow's quaternion z component, not an angle. With z at 0.2, the player
            // turns (0.2 - 0.7)*5 = -2.5 degrees per frame.
            transform.Rotate(new Vector3(0, 0, (arrow.transform.rotation.z -0.7f)*5));
            fadeIn(arrow);
        }

        // Disabling the animator also stops the per-frame jump movement above. The push flag makes
        // the forces below apply only once.
        if (playerAnimator.GetCurrentAnimatorStateInfo(0).IsName("Jump") == true)
        {
            //остановка анимации игрока

            if (playerAnimator.enabled == true)
            {
                playerAnimator.enabled =false;
                Debug.Log("OPA");
            }

            //добавление абилки

            if (push != true)
            {

                // Both bodies get the same force: forcePuch times bar fill times (speed multiplier
                // plus gear bonus). For example, 10000 * 0.5 * (0.5 + 0.2) = 3500.
                rigidbody.AddForce(direction.normalized *
                    forcePuch * ProgressForce.instance.barImage.fillAmount*(forceAbill + (PlayerPrefs.GetInt(KEY_SAVE_BODY) / forceSub * 0.5f + PlayerPrefs.GetInt(KEY_SAVE_MASK) / forceSub * 0.3f + PlayerPrefs.GetInt(KEY_SAVE_PANTS) / forceSub * 1.4f + PlayerPrefs.GetInt(KEY_SAVE_SKIN) / forceSub * 0.7f)));
                rigidbodyTwo.AddForce(direction.normalized *
                    forcePuch * ProgressForce.instance.barImage.fillAmount * (forceAbill + (PlayerPrefs.GetInt(KEY_SAVE_BODY) / forceSub * 0.5f + PlayerPrefs.GetInt(KEY_SAVE_MASK) / forceSub * 0.3f + PlayerPrefs.GetInt(KEY_SAVE_PANTS) / forceSub * 1.4f + PlayerPrefs.GetInt(KEY_SAVE_SKIN) / forceSub * 0.7f)));
                push = true;
            }
        }

        if (Input.GetKey(KeyCode.K))
        {
            arrowInc();
        }

        if (Input.GetKey(KeyCode.L))
        {
            arrowDec();
        }
    }



    public void running()
    {

        diapArrow = PlayerPrefs.GetInt("Range") * 0.05f;
        // Speed level n gives about e^(n/10): level 0 gives 1 and level 10 gives about 2.718.
        forceAbill = Mathf.Pow(2.718f, (PlayerPrefs.GetInt("Speed")) /10.00f);
        Debug.Log("ASPEED:" + forceAbill);
        // running() can be called before the animator has been cached, so it is fetched here when
        // null.
        if (playerAnimator!=null) { 
        playerAnimator.SetBool("Running", true);
        }else
        {
            playerAnimator = GetComponent<Animator>();
            playerAnimator.SetBool("Running", true);
        }
        runningB = true;
        Debug.Log("ASPEED:" + runningB);
    }

    public void jumping()
    {
        // The else branch also runs when jumpingB is already true. Repeated calls therefore fetch
        // the animator again and set Jumping again.
        if (jumpingB != true && playerAnimator != null)
        {
            playerAnimator.SetBool("Jumping", true);
            jumpingB = true;
        }
        else
        {
            playerAnimator = GetComponent<Animator>();
            playerAnimator.SetBool("Jumping", true);
            jumpingB = true;
        }
    }

    public void arrowInc()
    {
        // The upper limit compares the quaternion z component against 0.4 plus the range. Each
        // step turns the arrow by tempArrow (1 degree) and shifts 0.01 of direction from x to y;
        // direction is normalized where it is used.
        if (arrow.transform.rotation.z < 0.4f + diapArrow)
        {
            Debug.Log(arrow.transform.rotation.z);
            direction.x -= tempArrow * 0.01f;
            direction.y += tempArrow * 0.01f;
            arrow.transform.Rotate(new Vector3(0, 0, tempArrow));
            
        }

    }

    public void arrowDec()
    {
        // The lower limit is 0 minus the range; each step is the mirror of arrowInc.
        if (arrow.transform.rotation.z > 0.0f - diapArrow)
        {
            Debug.Log(arrow.transform.rotation.z);
            direction.x += tempArrow * 0.01f;
            direction.y -= tempArrow * 0.01f;
            arrow.transform.Rotate(new Vector3(0, 0, -tempArrow));
           
        }

    }


    public void fadeIn(GameObject gameObject)
    {
        // The time scale is reset to 1 on every call, but the flag lets only the first call start
        // the fade.
        Time.timeScale =1;
        if (fadeInB == false)
        {
            fadeInB = true;
            StartCoroutine(EfadeIn(gameObject));
        }

    }

    IEnumerator EfadeIn(GameObject gameObject)
    {
        SpriteRenderer sp = gameObject.GetComponent<SpriteRenderer>();

        // Steps alpha down by 0.05 per frame from 1 to about -1, and sets the color to red
        // regardless of the sprite's own color.
        for (float i = 1.0f; i >= -1.0f; i -= 0.05f)
        {
            sp.color = new Color(1, 0, 0, i);
            yield return null;
        }
        yield return null;
    }

    public void fadeOut(GameObject gameObject)
    {
        if (fadeOutB == false)
        {
            fadeOutB = true;
                // Only the first call slows time to 0.3; later calls change nothing.
                Time.timeScale = 0.3f;
            StartCoroutine(EfadeOut(gameObject));
        }

    }

    IEnumerator EfadeOut(GameObject gameObject)
    {
        SpriteRenderer sp = gameObject.GetComponent<SpriteRenderer>();
        Color defColor = sp.color;

        // Keeps the sprite's RGB and raises alpha from 0 to about 1 over roughly 20 frames.
        for (float i = 0.0f; i <= 1.0f; i += 0.05f)
        {
            sp.color = new Color(defColor.r, defColor.g, defColor.b, i);
            yield return null;
        }
        yield return null;
    }
}
