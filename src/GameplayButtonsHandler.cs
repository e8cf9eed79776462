/*
 * Turns gaze hover on in-game buttons into scene changes. Hovering starts a timed fill, and when
 * it finishes, the GameObject's name picks home, replay or next level, run one second later.
 * Leaving before the fill ends stops it. The next-level path reads and advances the stored
 * SelectedLevel, which the loaded scene's ScriptEnabler uses to choose its gameplay.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;




public class GamePlayButtonsHandler : MonoBehaviour
{
   
    bool m_GazeOver;
    private float m_Timer;
    private Coroutine m_FillBarRoutine;

    GameObject handler;
    SoundPlayerScript soundObj;

    void Awake()
    {
        // Needs an object named Handler that carries SoundPlayerScript in the scene; it supplies
        // the click sound for DestroyEffect.
        handler = GameObject.Find("Handler");
        soundObj = handler.GetComponent<SoundPlayerScript>();
    }

   

    public void HandleOver()
    {
        Debug.Log("Show over state");
        // Started by name so that the matching StopCoroutine("FillBar") in HandleOut can cancel
        // it.
        StartCoroutine("FillBar");
    }

    public void HandleOut()
    {
        Debug.Log("Show out state");
     SetSliderValue(0);
        StopCoroutine("FillBar");
    }


    private void HandleClick()
    {
        Debug.Log("Show click state");
    }

    private void HandleDoubleClick()
    {
        Debug.Log("Show double click");
    }


    private void SetSliderValue(float sliderValue)
    {
    }




    IEnumerator FillBar()
    {
        float Increment = 0;
      
        float Duration = 1;

        // Adds 0.03 after each 0.05 s wait until the total passes 1, which is about 34 waits or
        // roughly 1.7 s of hovering.
        while (Increment <= Duration)
        {
            print("Its Running");
            yield return new WaitForSeconds(0.05f);
            Increment = Increment + 0.03f;
        }
        PerformSpecificTask();
    }
    void PerformSpecificTask()
    {
        // A name that matches none of the three buttons runs no action.
        if (this.name == "btnReplay")
        {
            this.Invoke("fun_Replay", 1);
        }
        else if (this.name == "btnHome")
        {
            this.Invoke("fun_Home", 1);
        }
        else if (this.name == "btnNext")
        {
            this.Invoke("fun_NextChapterMethod", 1);
        }
       
        SetSliderValue(0);
    }

    public void fun_Home()
    {
        // Time scale and listener volume outlast scene loads, so both are reset before leaving a
        // paused or muted game.
        Time.timeScale = 1;

        AudioListener.volume = 1;


        Application.LoadLevel(1);
    }
    public void fun_Replay()
    {
        Time.timeScale = 1;
        AudioListener.volume = 1;


        Application.LoadLevel(PlayerPrefs.GetInt("CurrenSceneNumber"));
    }
    public void fun_NextChapterMethod()
    {
        int lvlNum = PlayerPrefs.GetInt("SelectedLevel", 1);
        
            print("Curren Level" + lvlNum);
            if (lvlNum != 10)
            {
                // Levels 4 and 6 reload the same scene after a second; the stored level still
                // advances, so the reloaded scene enables a different component.
                if (lvlNum == 4 || lvlNum == 6)
                {

                    this.Invoke("LoadLevelNow", 1);
                }
                else if (lvlNum == 7){
                    Application.LoadLevel(3);
                }else if (lvlNum == 8){
                    Application.LoadLevel(4);
                }
                else if (lvlNum == 10)
                {
                    Application.LoadLevel(5);
                }
                else
                {
                    print("Next Scene");
                    // Example: level 3 in scene 2 loads scene 3 and stores level 4.
                    Application.LoadLevel(PlayerPrefs.GetInt("CurrenSceneNumber") + 1);
                }
                lvlNum++;
                PlayerPrefs.SetInt("SelectedLevel", lvlNum);
                
            }
            else
            {
                RandomSceneCall();
            }

    }
    void LoadLevelNow()
    {
        Application.LoadLevel(PlayerPrefs.GetInt("CurrenSceneNumber"));
    }
  


    void DestroyEffect(GameObject me)
    {
        soundObj.PlayButtonClickSound();
        Transform[] allChildObjects = me.GetComponentsInChildren<Transform>();
        for (int i = 0; i < allChildObjects.Length; i++)
        {
            // GetComponentsInChildren includes me itself; each child with a Rigidbody must also
            // carry AdForce_random, whose Start applies the push once it is enabled.
            if (allChildObjects[i].GetComponent<Rigidbody>() != null)
            {
                allChildObjects[i].GetComponent<Rigidbody>().useGravity = true;
                allChildObjects[i].GetComponent<AdForce_random>().enabled = true;
            }
        }

    }

    void RandomSceneCall()
    {
        // The int overload excludes the max, giving levels 2..9.
        int lvlNumber = Random.Range(2,10);
        // Stored before loading so the next scene reads the chosen level; levels 5, 7, 8 and 9
        // reuse scenes 4, 5, 2 and 3.
        PlayerPrefs.SetInt("SelectedLevel", lvlNumber);

        if (lvlNumber == 2)
        {
            Application.LoadLevel(2);
        }
        else if (lvlNumber == 3)
        {
            Application.LoadLevel(3);
        }
        else if (lvlNumber == 4)
        {
            Application.LoadLevel(4);
        }
        else if (lvlNumber == 5)
        {
            Application.LoadLevel(4);
        }
        else if (lvlNumber == 6)
        {

            Application.LoadLevel(5);
        }
        else if (lvlNumber == 7)
        {

            Application.LoadLevel(5);
        }
        else if (lvlNumber == 8)
        {

            Application.LoadLevel(2);
        }
        else if (lvlNumber == 9)
        {

            Application.LoadLevel(3);
        }

    }

}
