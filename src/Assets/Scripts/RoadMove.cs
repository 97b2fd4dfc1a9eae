/*
 * Moves left 0.1 units each frame and jumps back to x 140 once x reaches -60 or less.
 */
using UnityEngine;

public class RoadMove : MonoBehaviour {

	void Update () {
		if (transform.position.x > -60f) {
			transform.position -= new Vector3 (0.1f, 0, 0);
		} else {
			transform.position = new Vector3 (140f, -5f, 0);
		}
		
	}
}
