/*
 * Keeps the game's options as fields, persists them in PlayerPrefs and pushes them to the settings
 * UI, language, screen and listeners. One instance survives scene loads; Awake writes defaults on
 * a first launch, then loads the saved values, and every On* handler stores its option and then
 * saves all options at once. Handlers for visual options and language also invoke updateSettings
 * so other scripts can reapply them. It also preloads an interstitial ad shown on Escape and on
 * destroy, and writes fixed per-level reward tables at Start.
 */
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine;
using SmartLocalization;
using System;
using GoogleMobileAds.Api;

public class GameSettings : MonoBehaviour {
    [HideInInspector]
    public bool blood = true;
    public Toggle bloodUI;
	public bool bulletTime  = true;
    public Toggle bulletTimeUI;
    [HideInInspector]
    public bool rain = true;
    [HideInInspector]
    public bool xRay = true;
    public Toggle xRayUI;
    [HideInInspector]
    public int difficult = 2;
    public Dropdown difficultUI;
    [HideInInspector]
    public int language = 1;
    public Dropdown languageUI;
    [HideInInspector]
    public bool hqBlood = true;
    public Toggle hqBloodUI;
    [HideInInspector]
    public bool hqWater = true;
    [HideInInspector]
    public bool postProcessing = true;

    public Toggle postProcessingUI;
    [HideInInspector]
    public bool volumetricLight = true;
    public Toggle volumetricLightUI;
    [HideInInspector]
    public bool effects = true;
    public Toggle effectsUI;
    [HideInInspector]
    public bool blur = true;
    public Toggle blurUI;
    [HideInInspector]
    public bool fullScreen = true;
    public Toggle fullScreenUI;
    [HideInInspector]
    public int resolution;
    public Dropdown resolutionUI;
    [HideInInspector]
    public float masterVolume = 1;
    public Slider masterVolumeUI;
    [HideInInspector]
    public float musicVolume = 0.5f;
    public Slider musicVolumeUI;
    public UnityEvent updateSettings = new UnityEvent();

    private InterstitialAd quitBannerView;
    /// <summary>
    /// Runs when Unity creates the component, so Instance points at the newest object even before
    /// Awake.
    /// </summary>
    private GameSettings() {
        Instance = this;      
    }
    static GameSettings instance;
    public static GameSettings Instance
    {
        get
        {
            // If nothing has registered yet, a new Settings object gets this component, whose
            // constructor sets instance.
            if (instance == null)
            {
                instance = new GameObject("Settings").AddComponent<GameSettings>();
            }

            return instance;
        }
        set
        {
            instance = value;
        }
    }
    public void Awake()
    {
        Debug.Log(LanguageManager.Instance.GetSystemLanguageEnglishName());
        LanguageManager.SetDontDestroyOnLoad();
        // The resolution index is written as 12 on every launch.
        PlayerPrefs.SetInt("resolution", 12);
        // A missing firstStart key reads as 0, so this branch runs on a first launch: defaults are
        // saved, the UI is set, and the three shop prices start at 250.
        if (PlayerPrefs.GetInt("firstStart") == 0)
        {
            DefaultSettings();
            SetUIValues();
            PlayerPrefs.SetInt("resolution", 12);
            PlayerPrefs.SetInt("firstStart", 1);
            PlayerPrefs.SetInt("PriceHealth", 250);
            PlayerPrefs.SetInt("PriceSpeed", 250);
            PlayerPrefs.SetInt("PriceRange", 250);
        }
        DontDestroyOnLoad(gameObject);
        // LoadSettings ends in SetUIValues, which calls OnLanguage and so saves everything again.
        LoadSettings();
        // Index 12 maps to 1920x1080 in OnResolution, which also saves.
        OnResolution(12);
    }
    public void Start()
    { 
        quitBannerView = new InterstitialAd("ca-app-pub-0000000000000000/0000000000");
        AdRequest request = new AdRequest.Builder().Build();

        Screen.SetResolution(Screen.width, Screen.height, true);
        quitBannerView.LoadAd(request);

        // Reward tables for levels 1 to 40: key iKM holds i*50 and iPM holds i*25, e.g. 3KM = 150
        // and 3PM = 75; they are rewritten on every Start.
        for (int i = 1; i <= 40; i++)
        {
            PlayerPrefs.SetInt(i + "KM", i * 50);
            PlayerPrefs.SetInt(i + "PM", i * 25);
        }
    }
    public void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            quitBannerView.Show();
        }
    }
    public void LoadSettings()
    {
        // Booleans are stored as 1 or 0; a missing key reads as 0 and so loads as false.
        blood = PlayerPrefs.GetInt("blood") == 1 ? true : false;
        bulletTime = PlayerPrefs.GetInt("bulletTime") == 1 ? true : false;
        rain = PlayerPrefs.GetInt("rain") == 1 ? true : false;
        xRay = PlayerPrefs.GetInt("xRay") == 1 ? true : false;
        difficult = PlayerPrefs.GetInt("difficult");
        language = PlayerPrefs.GetInt("language");
        hqBlood = PlayerPrefs.GetInt("hqBlood") == 1 ? true : false;
        hqWater = PlayerPrefs.GetInt("hqWater") == 1 ? true : false;
        postProcessing = PlayerPrefs.GetInt("postProcessing") == 1 ? true : false;
        volumetricLight = PlayerPrefs.GetInt("volumetricLight") == 1 ? true : false;
        effects = PlayerPrefs.GetInt("effects") == 1 ? true : false;
        blur = PlayerPrefs.GetInt("blur") == 1 ? true : false;
        // fullScreen is not read back; it is always true after loading.
        fullScreen = true;
        resolution = PlayerPrefs.GetInt("resolution");
        // Missing volume keys read as 0.
        masterVolume = PlayerPrefs.GetFloat("masterVolume");
        musicVolume = PlayerPrefs.GetFloat("musicVolume");
        SetUIValues();
    }
    public void SetUIValues()
    {
        // Any exception, such as one from an unassigned UI reference, silently skips the remaining
        // assignments; OnLanguage below still runs.
        try
        {
            bloodUI.isOn = blood;
            bulletTimeUI.isOn = bulletTime;
            xRayUI.isOn = xRay;
            difficultUI.value = difficult;
            languageUI.value = language;
            Screen.fullScreen = fullScreen;
            hqBloodUI.isOn = hqBlood;
            postProcessingUI.isOn = postProcessing;
            volumetricLightUI.isOn = volumetricLight;
            effectsUI.isOn = effects;
            blurUI.isOn = blur;
            fullScreenUI.isOn = fullScreen;
            resolutionUI.value = resolution;
            masterVolumeUI.value = masterVolume;
            musicVolumeUI.value = musicVolume;
        }catch(Exception)
        {

        }
        OnLanguage(language);
    }
    public void UpdateSettings()
    {
        updateSettings.Invoke();
    }
    public void SaveSettings()
    {
        // Convert.ToInt32 turns true into 1 and false into 0, matching the == 1 test in
        // LoadSettings.
        PlayerPrefs.SetInt("blood", Convert.ToInt32(blood));
        PlayerPrefs.SetInt("bulletTime", Convert.ToInt32(bulletTime));
        PlayerPrefs.SetInt("rain", Convert.ToInt32(rain));
        PlayerPrefs.SetInt("xRay", Convert.ToInt32(xRay));
        PlayerPrefs.SetInt("difficult", difficult);
        PlayerPrefs.SetInt("language", language);
        PlayerPrefs.SetInt("hqBlood", Convert.ToInt32(hqBlood));
        PlayerPrefs.SetInt("hqWater", Convert.ToInt32(hqWater));
        PlayerPrefs.SetInt("postProcessing", Convert.ToInt32(postProcessing));
        PlayerPrefs.SetInt("volumetricLight", Convert.ToInt32(volumetricLight));
        PlayerPrefs.SetInt("effects", Convert.ToInt32(effects));
        PlayerPrefs.SetInt("blur", Convert.ToInt32(blur));
        PlayerPrefs.SetInt("fullscreen", Convert.ToInt32(fullScreen));
        PlayerPrefs.SetInt("resolution", resolution);
        PlayerPrefs.SetFloat("masterVolume", masterVolume);
        PlayerPrefs.SetFloat("musicVolume", musicVolume);
        // Writes the values to disk now instead of waiting for a normal exit.
        PlayerPrefs.Save();
    }
    public void DefaultSettings()
    {
        blood = true;
        bulletTime = false;
        rain = true;
        xRay = true;
        difficult = 2;
        fullScreen = true;
        // The system language picks the default: Russian gives index 0, any other language index
        // 1.
        switch (LanguageManager.Instance.GetSystemLanguageEnglishName())
        {
            case "English":
                language = 1;
                break;
            case "Russian":
                language = 0;
                break;
            default:
                language = 1;
                break;
        }
        hqBlood = true;
        hqWater = false;
        postProcessing = false;
        volumetricLight = false;
        effects = true;
        blur = false;
        resolution = 12;
        masterVolume = 1;
        musicVolume = 0.5f;
        // Defaults are persisted right away so the LoadSettings that follows in Awake reads them
        // back.
        SaveSettings();
    }
    public void OnBlur(bool state)
    {
        blur = state;
        UpdateSettings();
        SaveSettings();
    }
    public void OnEffects(bool state)
    {
        effects = state;
        UpdateSettings();
        SaveSettings();
    }
    /// <summary>
    /// This handler and the ones below it that don't call UpdateSettings only store and save their
    /// option; updateSettings listeners are not notified.
    /// </summary>
    public void OnHQBlood(bool state)
    {
        hqBlood = state;
        SaveSettings();
    }
    public void OnBlood(bool state)
    {
        blood = state;
        SaveSettings();
    }
    public void OnBulletTime(bool state)
    {
        bulletTime = state;
        SaveSettings();
    }
    public void OnXRay(bool state)
    {
        xRay = state;
        SaveSettings();
    }
    public void OnDifficult(int state)
    {
        difficult = state;
        SaveSettings();
    }
    public void OnLanguage(int state)
    {
        language = state;
        // Index 0 selects ru-RU; 1 and any other value select en, while language keeps the raw
        // index.
        switch (state)
        {
            case 0:
                LanguageManager.Instance.ChangeLanguage("ru-RU");
                break;
            case 1:
                LanguageManager.Instance.ChangeLanguage("en");
                break;
            default:
                LanguageManager.Instance.ChangeLanguage("en");
                break;
        }
        SaveSettings();
        UpdateSettings();
    }
    public void SwitchLanguage()
    {
        // Toggles between 0 and 1; any other index becomes 0.
        OnLanguage(language == 0 ? 1 : 0);
    }
    public void OnPostProcessing(bool state)
    {
        postProcessing = state;
        UpdateSettings();
        SaveSettings();
    }
    public void OnVolume(bool state)
    {
        volumetricLight = state;
        UpdateSettings();
        SaveSettings();
    }
    public void OnFullScreen(bool state)
    {
        fullScreen = state;
        // Applied to the screen at once; OnResolution also passes this flag to later resolution
        // changes.
        Screen.fullScreen = state;
        SaveSettings();
    }
    public void OnResolution(int res)
    {
        resolution = res;
        // Indices 0 to 16 map to fixed resolutions, e.g. 6 is 1280x720; any other index changes
        // nothing on screen but is still stored and saved.
        switch (res)
        {
            case 0: Screen.SetResolution(640, 480, fullScreen); break;
            case 1: Screen.SetResolution(800, 480, fullScreen); break;
            case 2: Screen.SetResolution(800, 600, fullScreen); break;
            case 3: Screen.SetResolution(1024, 600, fullScreen); break;
            case 4: Screen.SetResolution(1024, 768, fullScreen); break;
            case 5: Screen.SetResolution(1152, 864, fullScreen); break;
            case 6: Screen.SetResolution(1280, 720, fullScreen); break;
            case 7: Screen.SetResolution(1280, 768, fullScreen); break;
            case 8: Screen.SetResolution(1366, 768, fullScreen); break;
            case 9: Screen.SetResolution(1400, 1050, fullScreen); break;
            case 10: Screen.SetResolution(1600, 900, fullScreen); break;
            case 11: Screen.SetResolution(1600, 1200, fullScreen); break;
            case 12: Screen.SetResolution(1920, 1080, fullScreen); break;
            case 13: Screen.SetResolution(2048, 1152, fullScreen); break;
            case 14: Screen.SetResolution(2560, 1440, fullScreen); break;
            case 15: Screen.SetResolution(3200, 1800, fullScreen); break;
            case 16: Screen.SetResolution(3840, 2160, fullScreen); break;
            default: break;
        }
        SaveSettings();
    }

    public void OnDestroy()
    {
        // Asks Unity to cancel a pending quit, then shows the interstitial preloaded in Start.
        Application.CancelQuit();
        quitBannerView.Show();
    }

    public void ShowBanner()
    {
        // A separate local ad, not the quitBannerView field, is created, loaded and shown from its
        // OnAdLoaded event.
        InterstitialAd quitBannerView = new InterstitialAd("ca-app-pub-0000000000000000/0000000000");
        AdRequest request = new AdRequest.Builder().Build();

        quitBannerView.LoadAd(request);

        quitBannerView.OnAdLoaded += (sender, args) =>
        {
            quitBannerView.Show();
        };
    }
}
