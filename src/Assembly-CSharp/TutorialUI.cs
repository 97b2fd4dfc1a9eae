/*
 * Fades the tutorial panel out over about ten frames, then deactivates it. The hasClosed flag
 * makes every later close call do nothing.
 */
using UnityEngine;
using System.Collections;

public class TutorialUI: MonoBehaviour
{
	private CanvasGroup group;

	private bool hasClosed;

	private void Awake()
	{
		group = GetComponent<CanvasGroup>();
	}

	public void CloseTutorial()
	{
		if(hasClosed) return;

		hasClosed = true;

		StopAllCoroutines();

		StartCoroutine(IClose());
	}

	private IEnumerator IClose()
	{
		group.alpha = 1;

		for(float t = 1; t >= 0; t -= 0.1f)
		{
			group.alpha = t;

			yield return null;
		}

		group.alpha = 0;

		group.gameObject.SetActive(false);
	}
}
