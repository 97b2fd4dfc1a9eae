/*
 * Turns 2D collisions on a ragdoll part into health loss, flashes, x-ray effects and joint breaks.
 * OnCollisionEnter2D scales damage from impact speed and the other object's tag. It applies damage
 * only when the cooldown flag allows it and the shared x-ray is in its normal state. Very hard
 * hits on x-ray parts run IXRay; other hits run Damage, which keeps allowGetDamage false until its
 * flash nearly ends. Parts tagged Connect can latch together through spare hinge joints, and
 * disconnectHingeJoint releases them with a short cooldown against relatching.
 */
using UnityEngine;

public class BodyPart : MonoBehaviour
{
    private CharacterParams charParams;

    public int damage = 1;
    [HideInInspector] public bool lifeCheker;
    [SerializeField] private bool menu;
    [SerializeField] private bool makeSmoke;
    public bool allowBulletTime = true;
    public bool allowDamage = true;

    private SpriteRenderer spriteRenderer;
    private Color spriteColor;
    private PartRounder partRounder;

    [Header("XRay")]
    public bool allowXRay;
    public SpriteRenderer xRaySprite;

    [SerializeField] private bool startStateDynamic = true;
    float power = 5000.0f;

    private Rigidbody2D rb;


    /// <summary>
    /// Cleared when health reaches zero, after which collisions no longer deal damage.
    /// </summary>
    public bool activedPart = true;

    public float health = 100f;
    internal GameObject player;

    /// <summary>
    /// Cooldown gate: Damage sets it false and restores it near the end of the flash, or after one
    /// second.
    /// </summary>
    bool allowGetDamage = true;

    bool XRayCompl;

    void Awake()
    {
        // Read from the root object and may be absent; fixed damage is forwarded only when it is
        // found.
        charParams = transform.root.GetComponent<CharacterParams>();
        spriteRenderer = GetComponent<SpriteRenderer>();
        partRounder = GetComponent<PartRounder>();
        rb = GetComponent<Rigidbody2D>();
        player = GameObject.FindGameObjectWithTag("Player");
    }

    void Start()
    {
        // Base color that the flash and x-ray coroutines blend from and restore to.
        spriteColor = GetComponent<SpriteRenderer>().color;
        if (gameObject.layer == 8)
        {
            // A stored Health of 5 gives 5 * 10 + 150 = 200.
            health = PlayerPrefs.GetInt("Health") * 10 + 150;
        }
    }

    HingeJoint2D connectJoint;
    /// <summary>
    /// Set on release and cleared 0.5 seconds later by ICooldownConnect; while it is set, Connect
    /// parts won't latch.
    /// </summary>
    bool flagConnect;
    
    void OnCollisionEnter2D(Collision2D collision)
    {
        if(gameObject.layer == 9)
            if(collision.gameObject.tag == "Bullet")
                return;

        if (gameObject.tag == "Connect" && collision.gameObject.tag == "Connect" && !flagConnect)
        {
            if (collision.gameObject.layer != LayerMask.NameToLayer("Enemy") && collision.gameObject.name != "Hand_Upper")
            {
                HingeJoint2D[] joints = GetComponents<HingeJoint2D>();
                // Every disabled hinge is enabled and connected, not just one; connectJoint keeps
                // the last one, which disconnectHingeJoint later releases.
                foreach (var item in joints)
                {
                    if(item.enabled == false)
                    {
                        connectJoint = item;
                        connectJoint.enabled = true;
                        connectJoint.connectedBody = collision.gameObject.GetComponent<Rigidbody2D>();
                        Zacep.instance.fadeOutImage();
                    }
                }
            }
        }
        // The return skips all damage handling for this contact.
        if(collision.gameObject.tag == "Start")
        {
            GameController.instance.currentController.fadeOut(GameController.instance.currentController.arrow);
            return;
        }

        if(collision.gameObject.layer == 8)
        {
            // Hitting layer 8 hands the rig to physics by turning off the parent animator.
            transform.GetComponentInParent<Animator>().enabled = false;
        }

        if(activedPart)
        {

            if (gameObject.layer == 9)
            {
                // Layer 9 parts also switch to physics on any impact faster than 8.
                if (collision.relativeVelocity.magnitude > 8f)
                {
                    Debug.Log(collision.gameObject.layer + "|" + collision.relativeVelocity.magnitude);
                    transform.GetComponentInParent<Animator>().enabled = false;
                }

            }

            // Damage needs a relative speed of at least 10 or a ProngerDamage tag, and no damage
            // is taken while an x-ray plays.
            if (collision.relativeVelocity.magnitude >= 10f || collision.gameObject.tag == "ProngerDamage")
            {
                Debug.Log("2SOS");
                if (allowGetDamage && GameController.instance.xRay.currentState == XRay.XRayState.Normal)
                {
                    XRayCompl = false;
                    // The cast truncates the speed before scaling: speed 12.7 against VeryDamage
                    // gives 12 * 3 = 36, and a ProngerDamage hit at speed 4 gives 4 * 5 = 20.
                    int t = (int)collision.relativeVelocity.magnitude * (collision.gameObject.CompareTag("VeryDamage") ? 3 : 1);
                    t *= collision.gameObject.CompareTag("ProngerDamage") ? 5 : 1;
                    if (allowXRay)
                    {
                        // Above speed 80 the part loses twice the truncated speed plus t, so a
                        // plain hit at 90 costs 180 + 90 = 270.
                        if (collision.relativeVelocity.magnitude > 80f & GameController.instance.xRay.currentState == XRay.XRayState.Normal)
                        {
                            if (GameSettings.Instance.blood && GameSettings.Instance.effects)
                            {
                                GameObject spawnDamageEffect = PoolManager.SpawnObject((GameObject)Resources.Load("Effects/Damage"));
                                spawnDamageEffect.transform.position = collision.contacts[0].point;
                            }
                            health -= (int)collision.relativeVelocity.magnitude * 2 + t;
                            GameController.instance.xRay.PlayXRay(transform);
                            // Stopping all coroutines also kills a running connect cooldown and
                            // would leave flagConnect stuck true, so the cooldown restarts when
                            // the flag is set.
                            StopAllCoroutines();
                            if (flagConnect) StartCoroutine(ICooldownConnect());
                            StartCoroutine(IXRay());
                            XRayCompl = true;
                        }
                    }

                    // Ordinary hits, and x-ray parts below the threshold, flash red and lose t.
                    if (!XRayCompl)
                    {
                        StopAllCoroutines();
                        if (flagConnect) StartCoroutine(ICooldownConnect());
                        StartCoroutine(Damage());
                        health -= t;
                    }
                    // Forwards the fixed damage field, whatever t was.
                    if (charParams != null)
                        charParams.Damage(damage);
                    // A dead part drops all its joints, stops taking damage and moves to the Enemy
                    // layer.
                    if (health <= 0)
                    {
                        health = 0;
                        Joint2D[] joints = GetComponents<Joint2D>();
                        foreach (var item in joints)
                        {
                            item.enabled = false;
                        }
                        activedPart = false;
                        // With at most two siblings, a part that isn't the first child also moves
                        // its parent and both first children to Enemy; the first child moves only
                        // itself.
                        if (transform.parent.transform.childCount <= 2)
                        {
                            if (transform.parent.GetChild(0).gameObject == gameObject)
                            {
                                gameObject.layer = LayerMask.NameToLayer("Enemy");
                            } else
                            {
                                transform.parent.gameObject.layer = LayerMask.NameToLayer("Enemy");
                                transform.parent.GetChild(0).gameObject.layer = LayerMask.NameToLayer("Enemy");
                                transform.parent.GetChild(1).gameObject.layer = LayerMask.NameToLayer("Enemy");
                            }
                        } else
                        {
                            gameObject.layer = LayerMask.NameToLayer("Enemy");
                        }
                        
                    }

                    // Impacts faster than 30 start bullet time unless the part is flagged menu.
                    if (collision.relativeVelocity.magnitude > 30f && !menu)
                    {
                        GameController.instance.bulletTime.Bullet();
                    }

                    // Blood spawns at the first contact point only when effects, blood and
                    // allowDamage are all on.
                    if (GameSettings.Instance.effects && allowDamage)
                    {
                        if (GameSettings.Instance.blood)
                        {
                            GameObject spawnDamageEffect = PoolManager.SpawnObject((GameObject)Resources.Load("Effects/Damage"));
                            spawnDamageEffect.transform.position = collision.contacts[0].point;
                        }
                    }
                }
            }
        }
    }


    /// <summary>
    /// Lowers alpha from 1 to about 0.5 in 0.01 steps (about 50 frames), sweeps _Cutout from 0 to
    /// 1.1 (about 110 frames), waits one real-time second, then raises alpha and restores the base
    /// color.
    /// </summary>
    System.Collections.IEnumerator IXRay()
    {
        for (float f = 1f; f > 0.5f; f -= 0.01f)
        {
            spriteRenderer.color = new Color(spriteColor.r, spriteColor.g, spriteColor.b, f);
            yield return new WaitForEndOfFrame();
        }
        for (float f = 0f; f < 1.1f; f += 0.01f)
        {
            xRaySprite.material.SetFloat("_Cutout", f);
            yield return new WaitForEndOfFrame();
        }
        yield return new WaitForSecondsRealtime(1f);
        for (float f = 0.5f; f < 1f; f += 0.01f)
        {
            spriteRenderer.color = new Color(spriteColor.r, spriteColor.g, spriteColor.b, f);
            yield return new WaitForEndOfFrame();
        }
        spriteRenderer.color = spriteColor;
    }
    
    /// <summary>
    /// Blends from red back to the base color over about 100 physics steps by evaluating the
    /// gradient from 1 down to 0.
    /// </summary>
    System.Collections.IEnumerator Damage()
    {
        allowGetDamage = false;
        if (allowDamage)
        {
            Gradient g = new Gradient();
            g.colorKeys = new GradientColorKey[] { new GradientColorKey(Color.red, 1), new GradientColorKey(spriteColor, 0) };

            for (float i = 1; i > 0; i -= 0.01f)
            {
                spriteRenderer.color = g.Evaluate(i);

                // Rounded joint sprites, when present, flash together with the main sprite.
                if (partRounder != null)
                {

                    if (partRounder.upperSprite != null)
                    {
                        partRounder.upperSprite.color = g.Evaluate(i);
                    }
                    if (partRounder.lowerSprite != null)
                    {
                        partRounder.lowerSprite.color = g.Evaluate(i);
                    }
                }

                yield return new WaitForFixedUpdate();
                // Damage is allowed again once i drops below 0.1, a few steps before the blend
                // finishes.
                if (i < 0.1f)
                {
                    allowGetDamage = true;
                }
            }
        }
        else
        {
            // Parts that show no damage still get a one-second cooldown, in scaled time.
            yield return new WaitForSeconds(1f);
            allowGetDamage = true;
        }
    }

    public void ActiveCharacter()
    {
    }

    /// <summary>
    /// Acts only on an active latch; flagConnect blocks the same contact from relatching during the
    /// cooldown.
    /// </summary>
    public void disconnectHingeJoint()
    {
        if(connectJoint != null && connectJoint.enabled == true)
        {
            flagConnect = true;
            connectJoint.enabled = false;
            Zacep.instance.fadeInImage();
            StartCoroutine(ICooldownConnect());
        }
    }

    System.Collections.IEnumerator ICooldownConnect()
    {
        yield return new WaitForSeconds(0.5f);
        flagConnect = false;
        Debug.Log("COOLDOWN");
        yield return null;
    }


    void OnTriggerEnter2D(Collider2D collision)
    {
        // Entering an End trigger makes the current controller jump.
        if(collision.gameObject.tag == "End")
        {
            GameController.instance.currentController.jumping();
        }
    }
}
