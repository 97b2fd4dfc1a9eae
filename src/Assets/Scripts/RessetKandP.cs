/*
 * Saves two objects' positions with fixedPosition and restores them with resetPosition; before the
 * first save, resetPosition uses the built-in starting coordinates.
 */
using UnityEngine;

public class RessetKandP : MonoBehaviour {

	[SerializeField]
	private GameObject playerK;

	[SerializeField]
	private GameObject playerP;

	private Vector3 playerKV3 = new Vector3(-249f, -155.78f, 0f);
	private Vector3 playerPV3 = new Vector3(250f, -356.9f, 0f);


	public void resetPosition() {
		playerK.transform.position = playerKV3;
		playerP.transform.position = playerPV3;
	}

	public void fixedPosition() {
		playerKV3 = playerK.transform.position;
		playerPV3 = playerP.transform.position;
	}
}
