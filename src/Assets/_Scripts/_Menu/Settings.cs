/*
 * Settings menu with four tabs, each made of a button and a panel, of which one pair is active at
 * a time. Awake captures the button colours, opens the Game tab and wires each button to
 * ChangePanel. ChangePanel hides the previous panel and restores its button's colours, then shows
 * the new panel and greys its button.
 */
using UnityEngine;
using UnityEngine.UI;
using SmartLocalization;
using UnityEngine.SceneManagement;

public class Settings : MonoBehaviour
{
    public enum SettingsPanel{
        Game,
        Controll,
        Graphics,
        Sound
    }

    SettingsPanel currentPanel;



    [SerializeField]
    [Header("Buttons:")]
    Button gameButton;
    [SerializeField]
    GameObject gamePanel;
    [SerializeField]
    Button controllButton;
    [SerializeField]
    GameObject controllPanel;
    [SerializeField]
    Button graphicsButton;
    [SerializeField]
    GameObject graphicsPanel;
    [SerializeField]
    Button soundButton;
    [SerializeField]
    GameObject soundPanel;

    /// <summary>
    /// The currently shown pair. Both are null before the first ChangePanel, which is why the
    /// restore steps check for null.
    /// </summary>
    GameObject activedPanel;
    Button activedButton;

    Color normalColor;
    Color highlightedColor;

    void Awake()
    {
        // Taken from gameButton before it is greyed and used to restore every deselected button,
        // so each tab button gets gameButton's colours back.
        normalColor = gameButton.colors.normalColor;
        highlightedColor = gameButton.colors.highlightedColor;
        // Runs before the listeners are added, so the Game tab is open from the start.
        ChangePanel(SettingsPanel.Game);

        gameButton.onClick.AddListener(()=>{
            ChangePanel(SettingsPanel.Game);
        });

        graphicsButton.onClick.AddListener(() => {
            ChangePanel(SettingsPanel.Graphics);
        });

        controllButton.onClick.AddListener(() => {
            ChangePanel(SettingsPanel.Controll);
        });

        soundButton.onClick.AddListener(() => {
            ChangePanel(SettingsPanel.Sound);
        });
    }

    public void ChangePanel(SettingsPanel panel){
        if (activedPanel != null)
        {
            activedPanel.SetActive(false);
        }
        if (activedButton != null)
        {
            // ColorBlock is a struct, so the copy is edited and then assigned back to the button.
            var colors = activedButton.colors;
            colors.normalColor = normalColor;
            colors.highlightedColor = highlightedColor;
            activedButton.colors = colors;
        }

        switch (panel)
        {
            case SettingsPanel.Game:
                activedPanel = gamePanel;
                activedButton = gameButton;
                break;
            case SettingsPanel.Controll:
                activedPanel = controllPanel;
                activedButton = controllButton;
                break;
            case SettingsPanel.Graphics:
                activedPanel = graphicsPanel;
                activedButton = graphicsButton;
                break;
            case SettingsPanel.Sound:
                activedPanel = soundPanel;
                activedButton = soundButton;
                break;
            // Unlisted values fall back to the Game tab.
            default:
                activedPanel = gamePanel;
                activedButton = gameButton;
                break;

        }

        // Grey normal and highlighted colours mark the open tab until another tab restores them.
        var cc = activedButton.colors;

        cc.normalColor = Color.gray;
        cc.highlightedColor = Color.gray;
        activedButton.colors = cc;
        activedPanel.SetActive(true);
    }


    public void OffButtons(){
    }
}
