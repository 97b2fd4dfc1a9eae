/*
 * Fades in up to three star images, children 0 to 2 of stars, by comparing GameController's Score
 * with thresholds from ShowComplete. ShowStars(false) treats a higher score as better against
 * scoreComplete. ShowStars(true) treats a lower score as better against scoreFail and also stores
 * the star count in star. Awake puts the most recently woken instance in the static instance.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class StarsCalculate : MonoBehaviour
{

	[SerializeField] private GameObject stars;

	public static StarsCalculate instance;

	public int star;

	void Awake()
	{
		instance = this;
	}

	public virtual void ShowStars (bool finish)
	{
		if (!finish) 
		{
			StartCoroutine (IShowStars ());
		} else 
		{
			StartCoroutine (IShowStarsFinish ());
		}
	}

	private IEnumerator IShowStars ()
	{
		yield return new WaitForSeconds(0.5f);
		// After half a second, alpha climbs 0.01 per frame for about 100 frames. For example, with
		// scoreComplete 100, a score of 160 lights stars 0 and 1 (thresholds 100 and 150) but not
		// star 2, which needs 200.
		for (float i = 0; i < 1; i+= 0.01f) 
		{
			if (GameController.instance.Score >= ShowComplete.instance.scoreComplete) 
			{
				stars.transform.GetChild (0).GetComponent<UnityEngine.UI.Image>().color = new Color (1, 1, 1, i);

			}
			if (GameController.instance.Score >= (ShowComplete.instance.scoreComplete * 1.5f)) 
			{
				stars.transform.GetChild (1).GetComponent<UnityEngine.UI.Image>().color = new Color (1, 1, 1, i);
			}
			if (GameController.instance.Score >= ShowComplete.instance.scoreComplete * 2) 
			{
				stars.transform.GetChild (2).GetComponent<UnityEngine.UI.Image>().color = new Color (1, 1, 1, i);
			}
			yield return null;
		}


		yield return null;


	}
	private IEnumerator IShowStarsFinish ()
	{
		// With scoreFail 50, a score of 25 passes the 50 and 30 thresholds but not 20, so star
		// ends at 2. A score above 50 leaves star at its earlier value.
		float scrF = ShowComplete.instance.scoreFail;
		if (GameController.instance.Score <= scrF) 
		{
			star = 1;
		}
		if (GameController.instance.Score <= scrF * 0.6f) 
		{
			star = 2;
		}
		if (GameController.instance.Score <= scrF * 0.4f) 
		{
			star = 3;
		}

		yield return new WaitForSeconds(0.5f);
		for (float i = 0; i < 1; i+= 0.01f) 
		{
			if (GameController.instance.Score <= scrF) 
			{
				stars.transform.GetChild (0).GetComponent<UnityEngine.UI.Image>().color = new Color (1, 1, 1, i);

			}
			if (GameController.instance.Score <= scrF * 0.6f) 
			{
				stars.transform.GetChild (1).GetComponent<UnityEngine.UI.Image>().color = new Color (1, 1, 1, i);
			}
			if (GameController.instance.Score <= scrF * 0.4f) 
			{
				stars.transform.GetChild (2).GetComponent<UnityEngine.UI.Image>().color = new Color (1, 1, 1, i);
			}
			yield return null;
		}


		yield return null;
	}
}
