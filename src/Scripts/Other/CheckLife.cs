/*
 * Counts body parts whose health drops to zero, each only once through lifeCheker. When a third
 * part falls or the Head does, it adds one point to GameController.Score, only once.
 */
using UnityEngine;

public class CheckLife : MonoBehaviour
{
	public CheckLife instance;
	private int score;

	[HideInInspector]
	public bool life = true ;

	BodyPart [] parts;


	CheckLife()
	{
		instance = this;
	}

	void Start()
	{
		parts = GetComponentsInChildren<BodyPart> ();
		life = true;
	}
	void Update()
	{
		foreach (var item in parts)
		{
			if(item.health <= 0 && item.lifeCheker == false)
			{
				item.lifeCheker = true;
				score++;
					
				Debug.Log (life);
				if(score >= 3 && life || item.name == "Head" && life)
				{
					Debug.Log ("DEAAAD");
					life = false;
					GameController.instance.Score += 1;
				}
			}
		}
	}


}
