/*
 * Runs the in-level UI and session flow. The level starts frozen with Time.timeScale at 0 until
 * StartMission, and the pause, resume, replay, home and next-chapter buttons switch between HUD
 * and panels, set the time scale and load scenes. Zoom, fire and gun switching are passed on to
 * the player's GunHanddle. The eagle-eye button swaps shaders on objects carrying the ScoreScript
 * target tag. Progress is kept in the SelectedLevel PlayerPrefs key, which NextChapterMethod
 * advances and RandomSceneCall rewrites.
 */
using UnityEngine;
using UnityEngine.UI;  


public class LevelHandler : MonoBehaviour {

	#region Public Variables
	public GameObject player;
	public GameObject fpsMain;
    public GameObject gunView;
    public GameObject[] myAllWeapons;
    public Text HeadShotText;
    public GameObject openingGameText;
    public GameObject HudPanel;
    public GameObject PausePanel;
    public GameObject MissionCompletePanel;
    public GameObject FailedPanel;
    public GameObject ObjectivePanel;
    public GameObject bloodImage;
    public GameObject blackImage;
    public GameObject nightVisionButton;
    public GameObject lungshotButton;

	
	SoundPlayerScript soundObj;
	ScoreScript scoreObj;


    public string AppleAppId;

    public Shader EagleEyeShader;
    public Shader NormalShader;
    public Shader lungShotShader;

    Color32 lungShotMode_amibientLight;
    Color32 nightMode_amibientLight;
    Color32 normal_amibientLight;

    public GameObject direc_light;

    public GameObject lungShotFillerImage;

    public GameObject lunshotIndicator, zoomButtonIndicator ;

    public enum ModesName { NormalMode, LungShotMode, NightMode };


    public enum RoundType{OnlyEnemyHunt,OnlyHeadShot};
    /// <summary>
    /// Static, so the value outlives scene loads and is shared by every LevelHandler.
    /// </summary>
    public static RoundType round_type;
    public static ModesName modeType;

    public Text distance_Enemy;
    public Text reasonOfFailureText;

    /// <summary>
    /// Zoom step from 0 to 4, shared statically; Start and Resume reset it to 0.
    /// </summary>
    public static int zoomingClicked;

    bool isEagleEyeVisible = false;

    public Text zoom_Text;
	

	#endregion


	#region Build-In Function

	void Start () {
        // The scene starts paused; StartMission sets the scale back to 1 when the objective panel
        // is dismissed.
        Time.timeScale = 0;
        zoomingClicked = 0;
        isEagleEyeVisible = false;
        soundObj = GetComponent<SoundPlayerScript>();
        scoreObj = GetComponent<ScoreScript>();

	}

	void OnDrawGizmos (){

	}
	
	#endregion

    #region 

    void Light_Adjesting()
    {
        lungShotMode_amibientLight = new Color32(39, 99, 84, 255);
        nightMode_amibientLight = new Color32(44,39,39,255);
        normal_amibientLight = new Color32(255,255,255,255);

        // Schedules a call by name 2 seconds later; Invoke follows scaled time, so it waits while
        // timeScale is 0.
        if (modeType == ModesName.LungShotMode)
        {
            
            Invoke("ZoomIndicatorOnNow", 2f);
        }

        // Night mode darkens the ambient light and switches off the directional light; the other
        // modes leave lighting unchanged here.
        if (modeType == ModesName.NightMode)
        {
            RenderSettings.ambientLight = nightMode_amibientLight;
            direc_light.SetActive(false);
            
        }

    }

    void ZoomIndicatorOffNow()
    {
        zoomButtonIndicator.SetActive(false);
    }

    #endregion

    #region Update

    void Update()
    {
    }
    #endregion

    public void GunPicker()
    {
    }

    #region Creeate Ratew & More Button
    public void Rate()
    {
        soundObj.PlayButtonClickSound();
        // Only Android and iOS open a store page; other platforms just play the click.
        if (Application.platform == RuntimePlatform.Android)
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.bundleIdentifier);
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            // The iOS review link takes AppleAppId from the inspector.
            Application.OpenURL("http://itunes.apple.com/WebObjects/MZStore.woa/wa/viewContentsUserReviews?id=" + AppleAppId + "&pageNumber=0&sortOrdering=2&type=Purple+Software&mt=8");
        }
    }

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

    public void CrossButtonMethod()
    {
        print("sdsaasdsadsad");
    }

    public void Pause()
    {
        soundObj.PlayButtonClickSound();
        player.GetComponent<FPSInputController>().enabled = false;
        HudPanel.SetActive(false);
        PausePanel.SetActive(true);

        HidingGunMethod();
        // Time freezes 0.1 s after the panels change. Resume cancels this pending call, so a
        // resume within that window is not frozen again.
        Invoke("NowTimeScaleChange", 0.1f);
    }


    public void Resume()
    {
        Time.timeScale = 1;
        soundObj.PlayButtonClickSound();
        player.GetComponent<FPSInputController>().enabled = true;
        zoomingClicked = 0;
        zoom_Text.text = string.Empty ;
        gunView.SetActive(true);
        PausePanel.SetActive(false);

        HudPanel.SetActive(true);

        print("Resume");
        CancelInvoke("NowTimeScaleChange");

        // Reactivates the weapons that HidingGunMethod switched off during Pause.
        foreach (GameObject w in myAllWeapons)
        {
            w.SetActive(true);
        }

    }

    public void Home()
    {
        Time.timeScale = 1;
        MenuHandler.isNextChapterCalled = false;
        AudioListener.volume = 1.0f;
        // Time scale and listener volume are reset before leaving because both persist across
        // scene loads; clearing isNextChapterCalled makes the menu show its main buttons.
        Application.LoadLevel(1);
    }

    public void Replay()
    {
        soundObj.PlayButtonClickSound();
        Time.timeScale = 1;
        AudioListener.volume = 1.0f;
        Application.LoadLevel(Application.loadedLevel);
    }

    public void SwitchGunMethod()
    {
        player.GetComponent<GunHanddle>().SwitchGun();

       for(int i=0;i<myAllWeapons.Length;i++)
       {
           if (myAllWeapons[i].activeInHierarchy)
           {
               break;
           }
                
       }

    }

    public void NextChapterMethod()
    {
        soundObj.PlayButtonClickSound();
        int crr_Level = PlayerPrefs.GetInt("SelectedLevel", 1);
        print("Curren Level" + crr_Level);
        // Saved levels map to scenes as follows: 4 and 6 reload the current scene after 1 s, 7
        // loads scene 3, 8 loads scene 4, and the rest load the next build index. Level 10 goes to
        // RandomSceneCall instead.
        if (crr_Level != 10)
        {
            if (crr_Level == 4 || crr_Level == 6)
                Invoke("LoadLevelNow", 1f);
            else if (crr_Level == 7)
                Application.LoadLevel(3);
            else if (crr_Level == 8)
                Application.LoadLevel(4);
            else if (crr_Level == 10)
                Application.LoadLevel(5);
            else
            {
                print("Next Scene");
                Application.LoadLevel(Application.loadedLevel + 1);
            }

            // The saved level advances after the load is requested; for example, 7 becomes 8 while
            // scene 3 loads.
            crr_Level += 1;
            PlayerPrefs.SetInt("SelectedLevel", crr_Level);

        }
        else
        {
            // game over
            RandomSceneCall();
        }

       
    }

    void RandomSceneCall()
    {
        // Gives 2 to 9, one case each below.
        int random_sceneNumber = Random.Range(2, 10);
        // Example: a draw of 6 saves level 6 and loads scene 5, while draws of 2 and 8 both load
        // scene 2.
        PlayerPrefs.SetInt("SelectedLevel", random_sceneNumber);

        if(random_sceneNumber==2)
          Application.LoadLevel(2);
        else if(random_sceneNumber==3)
            Application.LoadLevel(3);
        else if(random_sceneNumber==4)
            Application.LoadLevel(4);
        else if (random_sceneNumber == 5)
            Application.LoadLevel(4);
        else if (random_sceneNumber == 6)
            Application.LoadLevel(5);
        else if (random_sceneNumber == 7)
            Application.LoadLevel(5);
        else if (random_sceneNumber == 8)
            Application.LoadLevel(2);
        else if (random_sceneNumber == 9)
            Application.LoadLevel(3);
    }

    void LoadLevelNow()
    {
        Application.LoadLevel(Application.loadedLevel);
    }

    #region Hiding Gun
    void HidingGunMethod()
    {
        player.GetComponent<FPSInputController>().enabled = false;
        foreach (GameObject w in myAllWeapons)
        {
            // The zoom flag is cleared before each weapon is deactivated, so the weapons come back
            // with Zooming false.
            w.GetComponent<Gun>().Zooming=false;
            w.SetActive(false);
        }
    }
    #endregion

    void NowTimeScaleChange()
    {
        Time.timeScale = 0;
        
    }


    #region Night Vision
    string target_tag;
    public void Eagle_Eye_Button()
    {
        target_tag = scoreObj.TargetTag;
        // Only objects that exist at the click are changed. The flag below flips on each call, so
        // alternate clicks apply EagleEyeShader and NormalShader.
        GameObject[] targets = GameObject.FindGameObjectsWithTag(target_tag);
        
        if(!isEagleEyeVisible)
        {
            for (int i = 0; i < targets.Length; i++)
            {
                Renderer[] renderers = targets[i].GetComponentsInChildren<Renderer>();
                for (int j = 0; j < renderers.Length; j++)
                    renderers[j].material.shader = EagleEyeShader;
            }
        }
        else
        {
            for (int i = 0; i < targets.Length; i++)
            {
                Renderer[] renderers = targets[i].GetComponentsInChildren<Renderer>();
                for (int j = 0; j < renderers.Length; j++)
                    renderers[j].material.shader = NormalShader;
            }
        }
        isEagleEyeVisible = !isEagleEyeVisible;
    }
    #endregion


    public void LungShot_button()
    {
    }

    public void Fire()
    {
       player.GetComponent<GunHanddle>().Shoot();
    }

    #region Zoom
    public void Zoom(Text textBar)
    {
        ZoomIndicatorOffNow();
        
        // Cycles through 1, 2, 3, 4, 0 and shows 2 to that power, so clicks read 2x, 4x, 8x and
        // 16x; then 0 takes the exit branch and clears the label.
        zoomingClicked++;
        zoomingClicked %= 5;
        print("Zoom" + zoomingClicked);
        textBar.text = Mathf.Pow(2, zoomingClicked) + "x";

        // The first Gun under the player decides whether zoom is already on; while zoomed, each
        // non-zero step calls ZoomAdjust(1).
        if (!player.GetComponentInChildren<Gun>().Zooming)
            player.GetComponent<GunHanddle>().Zoom();
        else
        {
            if (zoomingClicked == 0)
            {
                player.GetComponent<GunHanddle>().Zoom();
                player.GetComponent<GunHanddle>().ZoomInitializer();
                textBar.text = string.Empty;
            }
            else
                player.GetComponent<GunHanddle>().ZoomAdjust(1);
        }

    }
    #endregion


    #region Day Night Settings
    public void day_settings()
    {
    }
    #endregion

    #region Fose Level_3
    /// <summary>
    /// Only shows the failure panel; the time scale and HUD are left as they are.
    /// </summary>
    public void YouFailedMethod()
    {

        FailedPanel.SetActive(true);
        
    }
    #endregion

    #region Mission Succesfull
    public void StartMission()
    {
        // Unfreezes the time scale that Start set to 0.
        Time.timeScale=1;
        HudPanel.SetActive(true);
        ObjectivePanel.SetActive(false);
    }
    #endregion

    #region Back 
    public void Back()
    {
        Time.timeScale = 1;
       
        

        Application.LoadLevel(1);
    }
    #endregion
}
