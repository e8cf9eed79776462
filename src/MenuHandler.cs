/*
 * Runs the main menu. Settings sliders are restored from PlayerPrefs in Awake and saved on every
 * change, and panel buttons switch between the main, level-select and settings panels. A level
 * button whose lock is hidden stores the chosen level and scene number, then loads scene 0. The
 * lock array comes from LockerUnlockerChecker on the same object, and the exit dialog starts a
 * coroutine that waits for a Unity ad and then shows it.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Advertisements;
 


public class MenuHandler : MonoBehaviour {

    public Slider aim_slider;
    public Slider sound_slider;
    public Slider music_slider;

    public GameObject[] allAnimals;
    /// <summary>
    /// Static and 1-based; it indexes Sequence_Scene_number and the lock array at the value minus
    /// 1.
    /// </summary>
    public   static int selectedLevelNumber=1;

    public GameObject MainMenuButtonPanel;
    public GameObject ExitDialogPanel;
    public GameObject LevelSelectionPanelOne;
    public GameObject arrowsPanel;
    public GameObject settingsPanel;
    public GameObject spLoading;

    public GameObject myAudioSource;
    SoundPlayerScript soundObj;

    public string AppleAppId;

    LockerUnlockerChecker lockerObj;
    GameObject[] allLocksDareHunt;
    GameObject[] allLocksBountyHunt;
    
    
    
	#region Awake
	void Awake()
    {
        float aimValue = PlayerPrefs.GetFloat("SliderValue", 0.1f);
        float soundValue = PlayerPrefs.GetFloat("SoundValue", 0.5f);
        float musicValue = PlayerPrefs.GetFloat("MusicValue", 0.5f);
        aim_slider.value = aimValue;
        sound_slider.value = soundValue;
        music_slider.value = musicValue;
        // Saved values take effect at once: the sound value sets the global listener volume and
        // the music value sets the menu's AudioSource.
        AudioListener.volume = soundValue;
        myAudioSource.GetComponent<AudioSource>().volume = musicValue;

    }
	#endregion

	#region Building in Function
	// Use this for initialization
	void Start () {
        selectedLevelNumber = 1;
        SplashScript.isMenuShown = true;
        lockerObj = GetComponent<LockerUnlockerChecker>();
        allLocksDareHunt = lockerObj.alLLocksForModeOne;

        // Set elsewhere and cleared by LevelHandler.Home; when it is set, the main buttons stay
        // hidden and the saved level is reused.
        if (isNextChapterCalled)
        {
            MainMenuButtonPanel.SetActive(false);
            int selectedLvl = PlayerPrefs.GetInt("SelectedLevel", 1);
            selectedLevelNumber = selectedLvl;

        } 

        AdMob.requestInterstital(UtilityClass.android_Interstitial_ID, UtilityClass.IOS_Interstitial_ID);
        // soundObj is only assigned here, after Awake, and Update and most button handlers depend
        // on it.
        soundObj=GetComponent<SoundPlayerScript>();
        
	}
	
	
	// Update is called once per frame
	void Update () {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            soundObj.PlayButtonClickSound();
            // Escape opens the exit dialog only from the main buttons; on other panels it just
            // plays the click.
            if(MainMenuButtonPanel.activeInHierarchy)
            {
                StartCoroutine("ShowUnityAd");
                MainMenuButtonPanel.SetActive(false);
                ExitDialogPanel.SetActive(true);
            }
           
        }
	}
	#endregion
	
    #region Back Button

    /// <summary>
    /// Returns to the main buttons from level select or settings; in any other state only the click
    /// plays.
    /// </summary>
    public void Back()
    {
        soundObj.PlayButtonClickSound();
        if (LevelSelectionPanelOne.activeInHierarchy)
        {
            MainMenuButtonPanel.SetActive(true);
            LevelSelectionPanelOne.SetActive(false);
            arrowsPanel.SetActive(false);
        }
        else if(settingsPanel.activeInHierarchy)
        {
            MainMenuButtonPanel.SetActive(true);
            settingsPanel.SetActive(false);
            
        }
    }
    #endregion

    #region Exit Button
    public void Exit()
    {
        soundObj.PlayButtonClickSound();
        StartCoroutine("ShowUnityAd");
        MainMenuButtonPanel.SetActive(false);
        ExitDialogPanel.SetActive(true);
    }
    #endregion

    #region Settings Button
    public void Settings()
    {
        soundObj.PlayButtonClickSound();
        MainMenuButtonPanel.SetActive(false);
        settingsPanel.SetActive(true);

    }
    #endregion

    #region More
    public void More()
    {
        soundObj.PlayButtonClickSound();
        if (Application.platform == RuntimePlatform.Android)
        {


            Application.OpenURL("https://play.google.com/store/apps/dev?id=0000000000000000000");

        }
        if (Application.platform == RuntimePlatform.IPhonePlayer)
            
        {
            Application.OpenURL("https://itunes.apple.com/us/developer/sample-studio/id000000000");
        }
    }
    #endregion

    #region Rate
    public void Rate()
    {
        soundObj.PlayButtonClickSound();
        if (Application.platform == RuntimePlatform.Android)
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.bundleIdentifier);
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            Application.OpenURL("http://itunes.apple.com/WebObjects/MZStore.woa/wa/viewContentsUserReviews?id=" + AppleAppId + "&pageNumber=0&sortOrdering=2&type=Purple+Software&mt=8");
        }
    }
    #endregion

    #region Play Button
    public void Play()
    {
        soundObj.PlayButtonClickSound();
        MainMenuButtonPanel.SetActive(false);
        LevelSelectionPanelOne.SetActive(true);
        arrowsPanel.SetActive(true);
    }
    #endregion

    #region Sound

    public void SoundON()
    {
    }
    
	#endregion
	
	#region QuitM
	public void QuitM(){
        print("Yes");
        soundObj.PlayButtonClickSound();
		Application.Quit();
	}

	public void RestartApp()
	{
        soundObj.PlayButtonClickSound();
		MainMenuButtonPanel.SetActive(true);
		ExitDialogPanel.SetActive(false);
		// Stops the ad wait started by name in Update or Exit if it is still polling.
		StopCoroutine("ShowUnityAd");
	}

	#endregion
	
	#region Main Button Fucntions

    #region Round Callin
    public void RoundClick(GameObject g)
    {
        // The button object's name must be its level number, since int.Parse throws on anything
        // else; a button named 3 checks lock index 2.
        int levelNumber = int.Parse(g.name);
        soundObj.PlayButtonClickSound();
        // An inactive lock means the level is open; a locked level only prints.
        if (!allLocksDareHunt[levelNumber - 1].activeInHierarchy)
        {
            selectedLevelNumber = levelNumber;
            SelectHunt();
        }
        else
            print("Locked" + levelNumber);
    }
    #endregion
    #region Select Hunt button

    public void SelectHunt()
    {

        StartHunt();
    }
	
    #endregion

    #region Start Button
    public int[] Sequence_Scene_number;
    

    public void StartHunt()
    {
        // Example: level 3 saves Sequence_Scene_number[2]; both keys are written before scene 0 is
        // requested.
        PlayerPrefs.SetInt("SelectedSceneNumber", Sequence_Scene_number[selectedLevelNumber-1]);
        PlayerPrefs.SetInt("SelectedLevel", selectedLevelNumber);


        // Shows the interstitial requested in Start just before the scene load.
        AdMob.displayInterstital();
        
		Application.LoadLevel(0);
		
	}

    public static bool isNextChapterCalled = false;

    /// <summary>
    /// Reads the slider rather than the argument and saves the value immediately.
    /// </summary>
    public void OnAimValueChanges(float v)
    {
        print(aim_slider.value);
        PlayerPrefs.SetFloat("SliderValue", aim_slider.value);
    }

    public void OnSoundValueChanges(float v)
    {
        print(sound_slider.value);
        PlayerPrefs.SetFloat("SoundValue", sound_slider.value);
        AudioListener.volume = sound_slider.value;
    }

    public void OnMusicValueChanges(float v)
    {
        print(music_slider.value);
        PlayerPrefs.SetFloat("MusicValue", music_slider.value);
        myAudioSource.GetComponent<AudioSource>().volume = music_slider.value;
    }

    #endregion

    #endregion

    #region 

    public void Next()
    {
        soundObj.PlayButtonClickSound();
        // Slides the level-select pages by playing named clips on the panel's legacy Animation.
        LevelSelectionPanelOne.GetComponent<Animation>().CrossFade("anim_nextBtn");
    }

    public void Previous()
    {
        soundObj.PlayButtonClickSound();
        LevelSelectionPanelOne.GetComponent<Animation>().CrossFade("anim_previosu");
    }
    #endregion



    #region IEnumertor
    IEnumerator ShowUnityAd()
    {
        // Polls once per frame until an ad is ready, so the coroutine can wait indefinitely;
        // RestartApp stops it.
        while (Advertisement.IsReady() == false)
            yield return null;

        Advertisement.Show();
    }
    #endregion
}
