/*
 * Unlocks level-select buttons at startup by hiding one lock object per cleared level, with the
 * count read from PlayerPrefs.
 */
using UnityEngine;

public class LockerUnlockerChecker : MonoBehaviour {

    int noOfClearedLevelForMode1;
    public GameObject[] alLLocksForModeOne;

    GameObject menuHandler;
    SoundPlayerScript soundObj;
    


	
	#region Building in Function
	// Use this for initialization
	void Start () {

        

        noOfClearedLevelForMode1 = PlayerPrefs.GetInt("NoOfLevelsClearedForModeOne", 0);
        DisbaleAllClearLevelsLockForModeOne(noOfClearedLevelForMode1);

        menuHandler = GameObject.Find("MenuHandler");
        soundObj = menuHandler.GetComponent<SoundPlayerScript>();

	}
	
	
	// Update is called once per frame
	void Update () {
	
	}
	#endregion

     void DisbaleAllClearLevelsLockForModeOne(int noOfLevelsClear)
    {
        print("No of Clear level for mode One :" + noOfLevelsClear);

        // The bound is inclusive, so with 0 cleared levels lock 0 is still hidden and level 1
        // stays open; index 10 is never hidden.
        for (int i = 0; i <= noOfLevelsClear; i++)
        {
            if (i != 10)
                alLLocksForModeOne[i].SetActive(false);
        }

    }
}
