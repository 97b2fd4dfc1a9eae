/*
 * Decides when a level is complete: it remembers the last object touching this collider and, each
 * frame, checks whether it is the player and whether ShowComplete's state allows a result, then
 * shows the completion screen.
 */
using UnityEngine;

public class FinishCheck : MonoBehaviour {
    private int layer;
    /// <summary>
    /// A single-slot holder for the latest collision; exit clears it only when the leaving object
    /// is the one stored.
    /// </summary>
    private Collision2D[] col = null;
    private bool localend;
    // Use this for initialization
    void Start () {
        col = new Collision2D[1];
        col[0] = null;
    }
	void OnCollisionEnter2D(Collision2D col)
    {
        Debug.Log("ВдоХ");
        this.col[0] = col;
    }
    void OnCollisionExit2D(Collision2D col)
    {
        
        Debug.Log("ВыдоХ");
        if (this.col[0] != null && this.col[0].gameObject == col.gameObject)
            this.col[0] = null;
    }
    // Update is called once per frame
    void Update () {
		if(col[0] != null)
        {
            if(col[0].gameObject.layer == LayerMask.NameToLayer("Player") && !localend)
            {
               
                // Completion needs the head body nearly at rest (speed below 0.5), a score not
                // above scoreFail, head health above zero and no result fall in progress.
                if(ShowComplete.instance.headRB.velocity.magnitude < 0.5f && GameController.instance.Score <= ShowComplete.instance.scoreFail && ShowComplete.instance.headBP.health > 0 && !ShowComplete.instance.resultfalling)
                { 
                    localend = true;
                    ShowComplete.instance.falling = true;
                    ShowComplete.instance.end = true;
                    Debug.Log("Collision");
                    ShowComplete.instance.completeLevelUI.SetActive(true);
                    ShowComplete.instance.ShowResult(PlayerPrefs.GetInt(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name));
                }
            }
            else
            {
                // Reached when the stored object is not on the Player layer or localend is already
                // set; either way localend is cleared.
                localend = false;
            }
        }
	}
}
