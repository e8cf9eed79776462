/*
 * On every enable, reads the saved level, turns on one of two components named in allClassesName
 * and applies the saved sound volume.
 */
using UnityEngine;

public class modeSelector_lvl7 : MonoBehaviour {

    public string[] allClassesName;
    int selectedLevelNo;
    bool isScriptEnable = false;
    GameObject lvlHandler;
    GameObject HudPanell;

	#region Building in Function
	// Use this for initialization
	void Start () {


	}


	// Update is called once per frame
	void Update () {
	
	}

    void OnEnable()
    {
        lvlHandler = GameObject.Find("LevelHandler");
        HudPanell =lvlHandler.GetComponent<LevelHandler>().HudPanel;
        isScriptEnable = true;
        selectedLevelNo = PlayerPrefs.GetInt("SelectedLevel", 1);
        EnableAppropriateScript(selectedLevelNo);

        // Defaults to full volume here, while the menu defaults the same key to 0.5.
        AudioListener.volume = PlayerPrefs.GetFloat("SoundValue", 1.0f);

    }
	#endregion

    void EnableAppropriateScript(int lvlNumber)
    {
        print("SS" + lvlNumber);

        // Level 6 enables allClassesName[0]; every other level enables allClassesName[1].
        if(lvlNumber==6)
            (GetComponent(allClassesName[0]) as MonoBehaviour).enabled = true;
        else
            (GetComponent(allClassesName[1]) as MonoBehaviour).enabled = true;
    }



}
