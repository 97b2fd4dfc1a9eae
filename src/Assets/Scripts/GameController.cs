/*
 * Runs one game scene: it tracks the match state from Ready through a countdown into InGame,
 * toggles between InGame and Paused, keeps the camera's target list aimed at the Head children of
 * the player and AI objects, and refreshes the coin, score and health labels every frame. Awake
 * finds the player by tag and caches its components before Start fills the upgrade bars from
 * PlayerPrefs, and initRefresh repeats those lookups later. Scene changes go through coroutines
 * that fade or show the loading screen and wait before calling SceneManager.LoadScene.
 * EnemyKilled, PlayerKilled, GameStarted and Restart are virtual hooks, and MainGame overrides
 * EnemyKilled.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using System;

[System.Serializable]
public class Wave{
	[Header("Weapons:")]
	public bool randomWeapons;
	[Header("Other:")]
	public bool randomizeSize;
	[Header("Params:")]
	public int health = 100;
	public int speed = 200;
	public Weapon.WeaponType leftHandWeapon = Weapon.WeaponType.None;
	public Weapon.WeaponType rightHandWeapon = Weapon.WeaponType.None;

	public float randomizePower = 1f;

	[Header("Character Size:")]
	[Header("Hands:")]
	[Range(1f,5f)]
	public float handLength = 2f;
	[Range(0.1f,5f)]
	public float handSize = 1f;
	[Header("Legs:")]
	[Range(1f,5f)]
	public float legsLength = 2f;
	[Range(0.1f,5f)]
	public float legsSize = 1f;
	[Header("Body:")]
	[Range(1f,5f)]
	public float bodyLength = 2f;
	[Range(0.1f,5f)]
	public float bodySize = 1f;
	[Range(1f,10f)]
	public float headSize = 2f;
}

public class GameController : MonoBehaviour {
	public enum GameState {Ready, Starting, InGame, Paused, Ended};
	public GameState currentState = GameState.Ready;

	/// <summary>
	/// Assigned in the constructor, so it holds the most recently constructed controller; other
	/// scripts reach the scene's controller through it.
	/// </summary>
	public static GameController instance;

	internal BulletTime bulletTime;
	internal XRay xRay;
	internal Timer timer;
	public GameCamera gameCamera;
	public GameObject pausePanel;
	public GameObject gameUI;
	public GameObject gameAndroidUI;

	[SerializeField]
	private Text scoreField;
	[SerializeField]
	private Text scoreHealth;
	[SerializeField]
	private Image scoreFieldImg;

	private int score;
	public int Score {
		get {
			return score;
		}
		set {
			score = value;
		}
	}

	[SerializeField]
	private BodyPart headBodyPart;

	[SerializeField]
	private GameObject QuestPanel;

	[SerializeField]
	private bool QuestDestroy;

	[SerializeField]
	private Text Coins;

	public PlayerAnimatorController currentController;
	public bool skipStart;

	[SerializeField]
	public GameObject HealthA;
	[SerializeField]
	public GameObject SpeedA;
	[SerializeField]
	public GameObject RangeA;

	[Header("Game Settings:")]
	public int startDelay = 3;

	internal GameObject player;
	internal List<GameObject> AI = new List<GameObject>();

	[SerializeField]
	private bool startStateDynamic = true;

	public GameController() {
		instance = this;
	}

	void Start () {
		if (player == null)
		{
			player = GameObject.FindGameObjectWithTag("Player");
		}

		Fader fader = Fader.instance;
		if (fader) {
			fader.UnFade ();
		}




		Application.targetFrameRate = 60;



		if (HealthA != null)
		{
			HealthA.GetComponent<FillBar>().value = PlayerPrefs.GetInt("Health");
			SpeedA.GetComponent<FillBar>().value = PlayerPrefs.GetInt("Speed");
			RangeA.GetComponent<FillBar>().value = PlayerPrefs.GetInt("Range");
		}
		else
		{
			Debug.Log("EBOBO");
		}

		if (player != null && gameCamera)
			gameCamera.targets.Add(player.transform.Find("Head"));
		
	}
		
	void Awake () {
		player = GameObject.FindGameObjectWithTag("Player");
		if (player)
		{
			headBodyPart = player.transform.GetChild(0).GetComponent<BodyPart>();
			currentController = player.GetComponent<PlayerAnimatorController>();
		}

		// FindGameObjectWithTag returns null when nothing carries the Coins tag, so GetComponent
		// throws and the catch leaves Coins as the Inspector set it.
		try{
			Coins = GameObject.FindGameObjectWithTag("Coins").GetComponent<Text>();
		} catch (NullReferenceException){}

		bulletTime = GetComponent<BulletTime>();
		xRay = GetComponent<XRay>();
		timer = GetComponent<Timer>();

		if (Coins != null)
			Coins.text = PlayerPrefs.GetInt("Money").ToString();

		// These tag lookups overwrite any Inspector assignment; a missing tag leaves the field
		// null, and Start then skips the bars when HealthA is null.
		HealthA = GameObject.FindGameObjectWithTag("HealthA");
		SpeedA = GameObject.FindGameObjectWithTag("SpeedA");
		RangeA = GameObject.FindGameObjectWithTag("RangeA");


		if (gameCamera) {

			// GetInt gives 0 for a missing key and 0 % 3 is 0, so on Android the interstitial
			// shows at counts 0, 3, 6 and so on, but not at 1, 2, 4 or 5.
			if(Application.platform == RuntimePlatform.Android && PlayerPrefs.GetInt("GAMES_COUNT")%3==0) {
				ShowBanner();
			}

			if (player)
				gameCamera.targets.Add(player.transform.Find("Head"));

			foreach(GameObject ai in AI) {
				gameCamera.targets.Add(ai.transform.Find("Head"));
			}
		}

		if (skipStart) {
			currentState = GameState.InGame;
		}
	}

	/// <summary>
	/// Acts only in Ready; IGameReady sets Starting before its first yield, so any later call does
	/// nothing.
	/// </summary>
	public void GameReady() {
		if (currentState == GameState.Ready) {
			StartCoroutine (IGameReady ());
		}
	}

	public void GameResume() {
		if (pausePanel != null) {
			currentState = GameState.InGame;
			Time.timeScale = 1f;
			pausePanel.SetActive (false);
			gameUI.SetActive (true);
			gameAndroidUI.SetActive(true);
		}
	}

	public void GamePause() {
		if (pausePanel != null) {
			pausePanel.SetActive (true);
			currentState = GameState.Paused;
			gameUI.SetActive (false);
			gameAndroidUI.SetActive(false);
		}
	}
		
	public void Update() {

		if (player != null && gameCamera && !gameCamera.targets.Contains(player.transform.Find("Head"))) {
			gameCamera.targets.Add(player.transform.Find("Head"));
		}

		if(player != null && currentController == null) {
			headBodyPart = player.transform.GetChild(0).GetComponent<BodyPart>();
			currentController = player.GetComponent<PlayerAnimatorController>();
		}

		// Writes to PlayerPrefs on each frame the score is above the stored record; with record 5
		// and score 7 it stores 7, and the check stays false until the score rises again.
		if (score > GetRecord ())
			SetRecordLevel (score);

		if (Input.GetKeyDown (KeyCode.Escape)) {
			LoadMenu ();
		}

		if (Coins != null)
			Coins.text = PlayerPrefs.GetInt ("Money").ToString ();

		// In this mode the label shows progress, e.g. score 3 and scoreComplete 10 give "3/10";
		// otherwise the head's health is shown as a percentage and the score widgets are hidden.
		if (skipStart && QuestDestroy) {
			scoreField.text = score+"/"+ShowComplete.instance.scoreComplete;
		}
		else if (scoreHealth != null) {
			scoreHealth.text = headBodyPart.health+"%";
			scoreField.gameObject.SetActive(false);
			scoreFieldImg.gameObject.SetActive(false);
		}

		if (Input.GetKeyDown(KeyCode.R)) Restart();
		// GamePause leaves timeScale alone; this line slows time to 0.001 on every paused frame,
		// starting the frame after the pause, until GameResume restores 1.
		if (currentState == GameState.Paused) Time.timeScale = 0.001f;

		if (Input.GetKeyDown(KeyCode.Escape))
		{
			if (currentState == GameState.InGame) GamePause();
			else if (currentState == GameState.Paused) GameResume();
		}

		if (Input.GetKeyDown(KeyCode.Return)) GameReady();
	}

	public virtual void GameStarted() {
	}

	public virtual void Restart() {
		StartCoroutine (IRestart ());
	}

	IEnumerator IRestart() {
		Fader fader = Fader.instance;
		if (fader)
		{
			fader.Fade();
		}
		Debug.Log (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
		yield return new WaitForSeconds (1f);
		UnityEngine.SceneManagement.SceneManager.LoadScene (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
	}

	IEnumerator IGameReady()
	{
		GameStarted ();

		currentState = GameState.Starting;

		CanvasGroup readyUI = GameObject.FindGameObjectWithTag ("Ready_UI")?.GetComponent<CanvasGroup> ();

		if (readyUI != null) {
			// Alpha drops by 0.1 per physics step from 1 toward 0, so the fade lasts about ten
			// fixed updates before the group is disabled.
			for (float i = 1f; i > 0f; i-=0.1f) {
				readyUI.alpha = i;
				yield return new WaitForFixedUpdate ();
			}
			readyUI.gameObject.SetActive (false);
		}
		timer.Play (startDelay);

		yield return new WaitForSeconds (startDelay);



		currentState = GameState.InGame;

		Image blurUI = GameObject.FindGameObjectWithTag ("Blur_UI")?.GetComponent<Image> ();

		if (blurUI != null)
			blurUI.gameObject.SetActive (false);

		pausePanel.SetActive (false);

		gameUI.SetActive(true);
		gameAndroidUI.SetActive(true);
	}



	/// <summary>
	/// The key is "Record" plus the active scene name, e.g. "RecordLevel2" in scene Level2, so each
	/// scene keeps its own best score; GetRecord reads the same key and returns 0 when none is
	/// stored.
	/// </summary>
	public void SetRecordLevel(int record) {
		PlayerPrefs.SetInt ("Record"+UnityEngine.SceneManagement.SceneManager.GetActiveScene().name, record);
	}

	public int GetRecord() {
		return PlayerPrefs.GetInt ("Record" + UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
	}

	public void ActivateCharacters() {
		if (player != null) {
			player.GetComponent<CharacterController> ().enabled = true;
		}
	}

	/// <summary>
	/// Turns off the player's and each AI's movement script and makes each Spine_Lower body
	/// Dynamic, so physics moves the bodies from then on; ActivateCharacters re-enables only the
	/// player's controller.
	/// </summary>
	public void DisableCharacters() {
		if (player != null) {
			player.GetComponent<CharacterController> ().enabled = false;
			player.transform.Find ("Spine_Lower").GetComponent<Rigidbody2D> ().bodyType = RigidbodyType2D.Dynamic;
		}

		foreach (GameObject ai in AI) {
			ai.GetComponent<CharacterAIController> ().enabled = false;
			ai.transform.Find ("Spine_Lower").GetComponent<Rigidbody2D> ().bodyType = RigidbodyType2D.Dynamic;
		}
	}

	/// <summary>
	/// Clears and rebuilds both the camera targets and the AI list from the Player and AI tags;
	/// when gameCamera is unassigned neither list changes, so the AI count that MainGame checks
	/// stays as it was.
	/// </summary>
	public void RetargetCamera() {
		if (gameCamera) {
			gameCamera.targets.Clear ();

			AI.Clear();

			player = GameObject.FindGameObjectWithTag("Player");
			AI.AddRange(GameObject.FindGameObjectsWithTag("AI"));

			if (player != null)
				gameCamera.targets.Add(player.transform.Find("Head"));

			foreach(GameObject ai in AI) {
				gameCamera.targets.Add(ai.transform.Find("Head"));
			}
		}
	}

	public virtual void EnemyKilled() {
		RetargetCamera ();
	}

	public void LoadLevel(string levelName) {
		StartCoroutine (ILoadLevel (levelName));
	}
	
	public IEnumerator ILoadLevel(string levelName) {
		// The counter runs 1, 2, 3 and wraps: a stored 3 is reset to 0 and then raised to 1.
		if (PlayerPrefs.GetInt ("ArenaShowedADS") == 3) {
			PlayerPrefs.SetInt ("ArenaShowedADS", 0);
		}
		PlayerPrefs.SetInt ("ArenaShowedADS", PlayerPrefs.GetInt ("ArenaShowedADS") + 1);
		Loading.instance.Show ();
		yield return new WaitForSeconds (1.2f);
		UnityEngine.SceneManagement.SceneManager.LoadScene (levelName);
	}

	public virtual void PlayerKilled() {
		StartCoroutine (IPlayerKilled ());
	}

	IEnumerator IPlayerKilled() {
		yield return new WaitForSeconds (3f);
		Loading.instance.Show ();
		yield return new WaitForSeconds (1.2f);
		UnityEngine.SceneManagement.SceneManager.LoadScene (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
	}

	public void ShowBanner() {
		cdi.ad.AdsMaster.ShowInterstitial(null, null);
	}

	public void LoadFirstLevel(string levelName) {
		StartCoroutine (ILoadFirstLevel (levelName));
	}

	public IEnumerator ILoadFirstLevel(string levelName) {
		Fader fader = Fader.instance;
		if (fader)
		{
			fader.Fade();
		}
		yield return new WaitForSeconds (1.2f);
		UnityEngine.SceneManagement.SceneManager.LoadScene (levelName);
	}

	public void LoadMenu() {
		StartCoroutine (ILoadMenu ());
	}

	public IEnumerator ILoadMenu() {
		Fader fader = Fader.instance;
		if (fader)
		{
			fader.Fade();
		}
		// Realtime, so the wait still ends while a pause holds timeScale at 0.001; a scaled 1.2
		// seconds would then last 1200 real seconds.
		yield return new WaitForSecondsRealtime (1.2f);
		UnityEngine.SceneManagement.SceneManager.LoadScene ("MainMenuKiller");
	}

	public void ShowQuest() {
		if(QuestPanel!=null)
			StartCoroutine (IShowQuest ());
	}

	public IEnumerator IShowQuest() {
		// Step i moves the panel down by i units, one step per frame, so twenty frames move it
		// 0+1+…+19 = 190 units.
		for (var i = 0.0f; i < 20; i+=1) {			
			QuestPanel.transform.position -= new Vector3(0, i, 0);

			yield return null;
		}
		yield return new WaitForSeconds (2f);
		// Subtracting a negative i moves the panel back up by the same 190 units over twenty
		// frames.
		for (var i = 0.0f; i > -20; i-=1) {			
			QuestPanel.transform.position -= new Vector3(0, i, 0);

			yield return null;
		}
		QuestPanel.SetActive(false);
		yield return null;
	}

	/// <summary>
	/// Adds 999 coins only when the reward callback reports success; Update shows the new balance
	/// on the next frame.
	/// </summary>
	public void ShowADToMoney() {
		cdi.ad.AdsMaster.ShowReward((bool success) => {
			if(success) {
				PlayerPrefs.SetInt ("Money", PlayerPrefs.GetInt ("Money") + 999);
			}
		});
	}

	private static Action<bool> ef = null;

	private WaitForSecondsRealtime checkLoadedRewardedDelay;
	private bool hasRewarded;

	private cdi.ad.AdProvider adPartner;

	private void AdwertSetting() {
		adPartner = cdi.ad.AdsMaster.FindActiveAdProvider(cdi.ad.ProviderID.Admob);
	}

	public void initRefresh() {
		ShowComplete.instance.RefreshHead ();

		player = GameObject.FindGameObjectWithTag("Player");
		if (player)
		{
			headBodyPart = player.transform.GetChild(0).GetComponent<BodyPart>();
			currentController = player.GetComponent<PlayerAnimatorController>();
		}
		bulletTime = GetComponent<BulletTime>();
		xRay = GetComponent<XRay>();
		timer = GetComponent<Timer>();

		ShowQuest ();

		HealthA = GameObject.FindGameObjectWithTag("HealthA");
		SpeedA = GameObject.FindGameObjectWithTag("SpeedA");
		RangeA = GameObject.FindGameObjectWithTag("RangeA");


		int i = 0;
		// The loop walks a copy because assigning into a List while iterating it with foreach
		// would throw; every entry that is not the player's first child is overwritten, so [Head,
		// aiHead] becomes [child 0, child 0].
		foreach(Transform target in new List<Transform>(gameCamera.targets)) {
			if (player.transform.GetChild (0) != target) {
				gameCamera.targets [i] = player.transform.GetChild(0);
			}
			i++;
		}
	}
}
