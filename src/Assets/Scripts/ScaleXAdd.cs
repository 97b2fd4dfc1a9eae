/*
 * Changes the local X scale every frame by a random step between -0.5 and 0.5, and the changes add
 * up.
 */
using UnityEngine;

public class ScaleXAdd : MonoBehaviour {
	


	void Update ()
	{
		transform.localScale += new Vector3(Random.Range(-0.5f, 0.5f), 0, 0);
	}
}
