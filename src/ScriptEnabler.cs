/*
 * Each time the object is enabled, it finds the level handler, reads the selected level, enables
 * one component named in allClassesName and sets the round time on the timer to match.
 */
using UnityEngine;

public class ScriptEnabler : MonoBehaviour
{
    public string[] allClassesName;
    int selectedLevelNo;
    bool isScriptEnable;

    GameObject lvlHandler;
    GameObject HudPanell;
    timerScript timerScriptObj;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnEnable()
    {
        // Needs a LevelHandler object with LevelHandler and timerScript components to exist when
        // this is enabled.
        lvlHandler = GameObject.Find("LevelHandler");
        HudPanell = lvlHandler.GetComponent<LevelHandler>().HudPanel;
        timerScriptObj = lvlHandler.GetComponent<timerScript>();
        isScriptEnable = true;
        selectedLevelNo = PlayerPrefs.GetInt("SelectedLevel",1);
        EnableAppropriateScript(selectedLevelNo);

        AudioListener.volume = PlayerPrefs.GetFloat("SoundValue", 1);
    }
    void EnableAppropriateScript(int lvlNumber)
    {
        print("SS" + lvlNumber);
        if (lvlNumber == 10)
        {
            (GetComponent(allClassesName[1]) as MonoBehaviour).enabled = true;
            timerScriptObj.RoundTime = 20;
        }
        else
        {
            (GetComponent(allClassesName[lvlNumber-4]) as MonoBehaviour).enabled = true;
            timerScriptObj.RoundTime = 32;
        }
    }

}
