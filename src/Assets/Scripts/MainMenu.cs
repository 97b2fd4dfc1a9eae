/*
 * Switches the main menu between panels with Show and Hide animations. Each Open method maps a
 * button to a MainMenuPanels value, ChangePanel starts a transition only when none is running, and
 * GetPanel resolves the value to its panel, falling back to the main panel. ConfirmExit quits, and
 * LoadArena shows the loading screen before loading the Arena scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

public class MainMenu : MonoBehaviour {
	public enum MainMenuPanels {Main, Garderobe, Settings, Exit, Levels, Hui};
	public MainMenuPanels currentPanel = MainMenuPanels.Main;

	private GameObject currentActivedPanel;

	[Header("Panels:")]
	[SerializeField]
	private GameObject mainPanel;
	[SerializeField]
	private GameObject garderobePanel;
	[SerializeField]
	private GameObject settingsPanel;
	[SerializeField]
	private GameObject exitPanel;
	[SerializeField]
	private GameObject levelsPanel;
	[SerializeField]
	private GameObject HuiPanel;

	private bool allowChangePanel = true;

	private void Awake () {
		currentActivedPanel = mainPanel;

		// Time scale persists across scene loads, so this clears slowdowns a game scene may leave
		// behind, such as 0.001 while paused.
		Time.timeScale = 1f;

		Application.targetFrameRate = 60;

	}
		
	public void ChangePanel(MainMenuPanels panel) {
		if (allowChangePanel) { StartCoroutine(IChangePanel (panel)); }
	}

	/// <summary>
	/// allowChangePanel stays false through the one-second animation, so clicks during it are
	/// dropped; the old panel is disabled only after the wait.
	/// </summary>
	IEnumerator IChangePanel(MainMenuPanels panel) {
		allowChangePanel = false;

		currentActivedPanel.GetComponent<Animator> ().Play ("Hide");
		GameObject nextPanel = GetPanel (panel);

		nextPanel.SetActive (true);
		nextPanel.GetComponent<Animator> ().Play ("Show");

		yield return new WaitForSeconds (1f);

		currentActivedPanel.SetActive (false);
		currentActivedPanel = nextPanel;

		allowChangePanel = true;
	}

	GameObject GetPanel(MainMenuPanels panel) {
		switch (panel) {
		case MainMenuPanels.Main: {
				return mainPanel;
			}
		case MainMenuPanels.Garderobe: {
				return garderobePanel;
			}
		case MainMenuPanels.Settings: {
				return settingsPanel;
			}
		case MainMenuPanels.Exit: {
				return exitPanel;
			}
		case MainMenuPanels.Levels: {
				return levelsPanel;
			}
		case MainMenuPanels.Hui: {
				return HuiPanel;
			}

		}
		return mainPanel;
	}

	public void OpenSettings() {
		ChangePanel (MainMenuPanels.Settings);
	}

	public void OpenHui() {
		ChangePanel (MainMenuPanels.Hui);
	}

	public void OpenMainMenu() {
		ChangePanel (MainMenuPanels.Main);
	}

	public void OpenArena() {
		ChangePanel (MainMenuPanels.Garderobe);
	}

	public void OpenExit() {
		ChangePanel (MainMenuPanels.Exit);
	}

	public void OpenLevels() {
		ChangePanel (MainMenuPanels.Levels);
	}

	public void ConfirmExit() {
		Application.Quit ();
	}

	public void LoadArena() {
		StartCoroutine (ILoadArena ());
	}

	//КОРУТИНА
	public IEnumerator ILoadArena() {
		Loading.instance.Show ();
		// Gives the loading animation 1.2 scaled seconds before the scene switch.
		yield return new WaitForSeconds (1.2f);
		UnityEngine.SceneManagement.SceneManager.LoadScene ("Arena");
	}
}
