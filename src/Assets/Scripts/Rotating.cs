using UnityEngine;

public class Rotating : MonoBehaviour {

	private bool flag;
	
	// Update is called once per frame
	void Update () {
		if (!flag) {
			// Plays RestartShow once the player starts running.
			// GameController.instance.currentController must be set.
			if (GameController.instance.currentController.runningB) {
				flag = true;
				GetComponent<Animator> ().Play ("RestartShow");
			}
		}
		
	}
}
