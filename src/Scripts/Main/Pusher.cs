/*
 * Launches a ragdoll along +x once, with the strength taken from a UI bar's fill. player's child
 * at index countChr is the character. Its children are parts that either carry a Rigidbody2D or
 * have two children, at indices 0 and 1, that do, and the part at count is the highlighted push
 * point. Awake freezes those bodies as Static unless dynam is set, or kicks child 0 at once if
 * autoPush is set. Update paints the highlighted part red until Space or push fires the launch,
 * and NextPoint and nextPosition move or clear that highlight.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class Pusher : MonoBehaviour {

    /// <summary>
    /// The instance is set in Awake, so other scripts reach the last Pusher to wake.
    /// </summary>
    public static Pusher instance;
	
	Rigidbody2D rb;
	[SerializeField]
	public Image barTransform;
	public bool over;
	[SerializeField]
	bool autoPush;
	[SerializeField]
    public GameObject player;
	
    [SerializeField]
    bool dynam;

	/// <summary>
	/// Setting push from outside fires the launch on the next Update, just as Space does.
	/// </summary>
	public bool push = false;
	public ParticleSystem prs;
    private int count;
    public int countChr;
    public Color defColor;

    /// <summary>
    /// The force scale for the launch; a second or later character (countChr 1 or more) lowers it
    /// to 10000.
    /// </summary>
    public int tempAutoSpeed = 100000;

    void Awake () 
	{
	    instance = this;
        if (!dynam)
        {
            for (int i = 0; i < player.transform.GetChild(countChr).transform.childCount; i++)
            {
                if (player.transform.GetChild(countChr).transform.GetChild(i).gameObject.GetComponent<Rigidbody2D>() != null)
                {
                    player.transform.GetChild(countChr).transform.GetChild(i).gameObject.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Static;
                }
                else
                {
                    for (int d = 0; d <= 1; d++)
                    {
                        player.transform.GetChild(countChr).transform.GetChild(i).transform.GetChild(d).gameObject.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Static;
                    }
                }
                // defColor is the part's sprite colour before it is painted red. It is read from
                // the part itself or, failing that, from its first child, and it is restored after
                // the launch or when the highlight moves.
                if (player.transform.GetChild(countChr).transform.GetChild(count).GetComponent<SpriteRenderer>() != null) { defColor = player.transform.GetChild(countChr).transform.GetChild(count).GetComponent<SpriteRenderer>().color; }
                else { defColor = player.transform.GetChild(countChr).transform.GetChild(count).transform.GetChild(0).GetComponent<SpriteRenderer>().color; }
            } 
        }
        if (autoPush)
		{
            rb = player.transform.GetChild(0).GetComponent<Rigidbody2D>();
			rb.bodyType = RigidbodyType2D.Dynamic;
            // The integer Range excludes its maximum, so the kick is 30000 to 99999 along +x.
            rb.AddForce(Vector2.right * UnityEngine.Random.Range(30000, 100000));
		}
	}
	// Update is called once per frame
	void Update () 
	{
		if (!over) 
		{
            if(!autoPush)
            {
                Debug.Log(Input.GetKeyDown(KeyCode.Space));

                // Red is repainted every frame, so the highlight follows count when NextPoint
                // changes it.
                if (player.transform.GetChild(countChr).transform.GetChild(count).GetComponent<SpriteRenderer>() != null) { player.transform.GetChild(countChr).transform.GetChild(count).GetComponent<SpriteRenderer>().color = Color.red; }
                else {player.transform.GetChild(countChr).transform.GetChild(count).transform.GetChild(0).GetComponent<SpriteRenderer>().color = Color.red;}
                if (Input.GetKeyDown(KeyCode.Space) || push)
                {
                    if (!autoPush)
                    {
                        pushing();
                        ShopOpenBtn.instance.UnshowMagazine();
                        // Static bodies ignore forces, so every part is made Dynamic before the
                        // push is applied.
                        for (int i = 0; i < player.transform.GetChild(countChr).transform.childCount; i++)
                        {
                            if (player.transform.GetChild(countChr).transform.GetChild(i).gameObject.GetComponent<Rigidbody2D>() != null)
                            {
                                player.transform.GetChild(countChr).transform.GetChild(i).gameObject.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
                            }
                            else
                            {
                                for (int d = 0; d <= 1; d++)
                                {
                                    player.transform.GetChild(countChr).transform.GetChild(i).transform.GetChild(d).gameObject.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
                                }
                            }
                        }
                        if (countChr >= 1)
                        {
                            tempAutoSpeed = 10000;
                            StartMachine.instance.AddMachineStart();
                        }
                        else if (prs != null && barTransform.fillAmount >= 0.6)
                        {
                            prs.Play();
                        }
                        if (player.transform.GetChild(countChr).transform.GetChild(count).gameObject.GetComponent<Rigidbody2D>() != null)
                        {
                            // The force is fillAmount times tempAutoSpeed. A half-full bar gives
                            // 50000 with the default of 100000, or 5000 once countChr is 1 or
                            // more.
                            player.transform.GetChild(countChr).transform.GetChild(count).gameObject.GetComponent<Rigidbody2D>().AddForce(Vector2.right * barTransform.fillAmount * tempAutoSpeed);
                        }
                        else
                        {
                            player.transform.GetChild(countChr).transform.GetChild(count).transform.GetChild(0).gameObject.GetComponent<Rigidbody2D>().AddForce(Vector2.right * barTransform.fillAmount * tempAutoSpeed);
                        }
                        if (player.transform.GetChild(countChr).transform.GetChild(count).GetComponent<SpriteRenderer>() != null)
                        {
                            player.transform.GetChild(countChr).transform.GetChild(count).GetComponent<SpriteRenderer>().color = defColor;
                        }
                        else
                        {
                            player.transform.GetChild(countChr).transform.GetChild(count).transform.GetChild(0).GetComponent<SpriteRenderer>().color = defColor;
                        }
                        // over stops Update from doing anything more, so the launch happens only
                        // once.
                        over = true;
                    }
                }
            }
		}
	}

    public void NextPoint()
    {
        // Cycles count through 0 to 6. It restores the old part's colour and then advances, and
        // from 6 it wraps back to 0.
        if (count < 6)
        {
            if (player.transform.GetChild(countChr).transform.GetChild(count).GetComponent<SpriteRenderer>() != null)
            {
                player.transform.GetChild(countChr).transform.GetChild(count).GetComponent<SpriteRenderer>().color = defColor;
            }
            else
            {
                player.transform.GetChild(countChr).transform.GetChild(count).transform.GetChild(0).GetComponent<SpriteRenderer>().color = defColor;
            }
            count++;
        }
        else
        {
            if (player.transform.GetChild(countChr).transform.GetChild(count).GetComponent<SpriteRenderer>() != null)
            {
                player.transform.GetChild(countChr).transform.GetChild(count).GetComponent<SpriteRenderer>().color = defColor;
            }
            else
            {
                player.transform.GetChild(countChr).transform.GetChild(count).transform.GetChild(0).GetComponent<SpriteRenderer>().color = defColor;
            }
            count = 0;
        }
    }
    /// <summary>
    /// Restores the highlighted part's original colour without moving the highlight. Update paints
    /// it red again on the next frame while over is false and autoPush is off.
    /// </summary>
    public void nextPosition()
    {
        Debug.Log(player.transform.childCount);
        if (player.transform.GetChild(countChr).transform.GetChild(count).GetComponent<SpriteRenderer>() != null)
        {
            player.transform.GetChild(countChr).transform.GetChild(count).GetComponent<SpriteRenderer>().color = defColor;
        }
        else
        {
            player.transform.GetChild(countChr).transform.GetChild(count).transform.GetChild(0).GetComponent<SpriteRenderer>().color = defColor;
        }
    }
	public void pushing()
	{
		push = true;
	}
}
