/*
 * Level-sequence controller: when no AI remain after a kill, it loads the next numbered level, or
 * the main menu when endGame is set.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using System.Collections.Generic;

public class MainGame : GameController {
	[SerializeField]
	private int nextLevelID;
	[SerializeField]
	private bool endGame = false;

	[SerializeField]
	private string levelNames = "OpenedLevels";
	[SerializeField]
	private string levelLoadNames = "Level";

	public override void EnemyKilled() {
		base.EnemyKilled ();

		if (AI.Count < 1) {
			StartCoroutine (INextLevel ());
		}
	}

	IEnumerator INextLevel() {
		if (endGame) {
			Time.timeScale = 1f;
			LoadLevel("MainMenu");
			yield break;
		}

		Time.timeScale = 0.5f;
		// At half speed, these three scaled seconds last six real seconds.
		yield return new WaitForSeconds (3f);
		Time.timeScale = 1f;
		LoadLevel (levelLoadNames + nextLevelID);
		// LoadLevel only starts a delayed coroutine, so this save runs before the scene changes;
		// with nextLevelID 4 and 2 stored, it writes 3.
		int openedLevels = PlayerPrefs.GetInt ("OpenedLevels");
		if (openedLevels < nextLevelID) {
			PlayerPrefs.SetInt ("OpenedLevels", nextLevelID - 1);
			PlayerPrefs.Save ();
		}
	}


}
