/*
 * Lets gaze-driven menu buttons browse level pictures and start a level. Holding gaze on an arrow
 * runs a timed fill, then steps a shared picture index and swaps the texture on rend. Gazing at
 * the picture runs the same fill and then reads the current texture's name as the level number.
 * Starting a level stores the scene number and the level, then loads scene 0, where SplashScript
 * reads SelectedSceneNumber.
 */
using UnityEngine;

using System.Collections;


[RequireComponent(typeof(Collider))]
public class levelClicker : MonoBehaviour
{
    

    GameObject[] allLocks;
    Texture[] level_Textures;
    Texture level_image_container;
    

  
	[SerializeField] private string m_MenuSceneName;        
    
     public Renderer rend;
    public static int selectedLvlNumber = 1;

    /// <summary>
    /// Static, so every button instance shares one picture index; Awake resets it to 0 on each
    /// scene load.
    /// </summary>
    static int noOfClicks;

    public int[] Sequence_Scene_number;


    bool m_GazeOver;
    private float m_Timer;
    private Coroutine m_FillBarRoutine;
    GameObject menuHandler;
    SoundPlayerScript soundObj;
    void Awake()
    {
        menuHandler = GameObject.Find("MenuHandler");
        soundObj = menuHandler.GetComponent<SoundPlayerScript>();

        // Needs a MenuHandler object with MenuManager and SoundPlayerScript; the textures come
        // from MenuManager.
        level_Textures = menuHandler.GetComponent<MenuManager>().levelTextures;
        level_image_container = menuHandler.GetComponent<MenuManager>().imageContainer;
        noOfClicks = 0;
    }

    

  

    void Update()
    {
    }

    public void OnGazeEnter()
    {
    }

    public void OnGazeExit()
    {
        
        // Stopping by name only cancels coroutines started by name, as Right, Left and SetGazedAt
        // do.
        StopCoroutine("FillForNext_Previous");
         StopCoroutine("FillBar");
        
    }

    public void OnGazeTrigger()
    {
        TeleportRandomly();
    }

    public void TeleportRandomly()
    {
        
    }

    public void SetGazedAt(bool gazedAt)
    {
        StartCoroutine("FillBar");
    }



    public void Right()
    {
       StartCoroutine("FillForNext_Previous");
    }
    public void Left()
    {
       StartCoroutine("FillForNext_Previous");
    }
    IEnumerator FillForNext_Previous()
    {
        float Increment = 0;
        float Duration = 1;

        while (Increment <= Duration)
        {
            yield return new WaitForSeconds(0.05f);
            Increment = Increment + 0.03f;
            }

        this.ChangeLevelPicture(this.name);
    }
    

    void ChangeLevelPicture(string btnName)
    {
        soundObj.PlayButtonClickSound();
        if (btnName == "btnRight")
        {
            noOfClicks++;
            // Wraps forward: with 5 textures, index 4 becomes 5 % 5 = 0.
            noOfClicks %= level_Textures.Length;
            rend.material.mainTexture = level_Textures[noOfClicks];
            print("NoOfClicks" + noOfClicks);
        }
        else if (btnName == "btnLeft")
        {
            // Going left stops at index 0 instead of wrapping.
            if (noOfClicks > 0)
            {
                noOfClicks--;
                rend.material.mainTexture = level_Textures[noOfClicks];
            }


            print("NoOfClicks" + noOfClicks);
        }
    }
    



    IEnumerator FillBar()
    {
        float Increment = 0;
        float Duration = 1;

        while (Increment <= Duration)
        {
            yield return new WaitForSeconds(0.05f);
            Increment = Increment + 0.03f;
        }
        // The texture name must parse as an integer level number, because int.Parse throws on
        // anything else.
        RoundClick(rend.material.mainTexture.name);
    }


    public void RoundClick(string g)
    {
        int level_number = int.Parse(g);
        soundObj.PlayButtonClickSound();
        StartHunt(level_number);
    }


    public void StartHunt(int num)
    {
        if (num < 5)
        {
            // Sequence_Scene_number is indexed from level 1, so level 3 stores entry 2 as the
            // scene for SplashScript to load.
            PlayerPrefs.SetInt("SelectedSceneNumber", Sequence_Scene_number[num-1]);
            PlayerPrefs.SetInt("SelectedLevel", num);
            Application.LoadLevel(0);
            
        }
        else
        {
            PlayerPrefs.SetInt("SelectedSceneNumber", Sequence_Scene_number[num-1]);
            PlayerPrefs.SetInt("SelectedLevel", num);
            Application.LoadLevel(0);
        }

    }

    void LoadSelectedLevel()
    {

        print("Selected Level Num"+selectedLvlNumber);
        // Maps the static level number to a scene: 4 goes to scene 3, lower levels to scene 2 and
        // higher ones to scene 4.
        if (selectedLvlNumber == 4)
        {
            Application.LoadLevel(3);
        }
        else if (selectedLvlNumber < 4)
        {
            Application.LoadLevel(2);
        }
        else
        {
            Application.LoadLevel(4);
        }

    
    }


}
