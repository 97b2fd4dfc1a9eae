using UnityEngine;

public class CameraScale : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		// Random z step in [-0.01, 0.5], about 0.245 forward per frame on average, so the speed
		// depends on frame rate.
		transform.position += new Vector3 (0, 0, Random.Range (-0.01f, 0.5f));
	}
}
