/*
 * Tracks a level's kills and mission flags and decides win or loss by polling. Start reads saved
 * progress from PlayerPrefs, picks a polling method from the scene enum and the selected level,
 * and takes panel, player and weapon references from the LevelHandler object. The polling method
 * first runs five seconds after Start and then every half second. Once it sees a result it cancels
 * itself and starts a chain of delayed calls that save the outcome and load scene 7. A win also
 * raises the saved count of cleared levels, and interstitial ads are requested at start and again
 * while polling.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class ScoreScript : MonoBehaviour
{

	/// <summary>
	/// Each poll compares this against needToKill, and the target is met when totalNumberOfKilled
	/// &gt;= needToKill.
	/// </summary>
	public int totalNumberOfKilled;
	public int totalNoOfHeadShot;
	/// <summary>
	/// With the default of 1, the first kill meets the win condition.
	/// </summary>
	public int needToKill=1;
	/// <summary>
	/// Read on each poll, and checked before isMissionComplete, so a failure wins out over
	/// completion in the same poll.
	/// </summary>
	public bool isMissionFailed;
	public bool isMissionComplete;
	GameObject playerObj;
	GameObject lvlHandler;
	GameObject HudPanell;
	GameObject MissionCompletePanel;
	GameObject FailedPanel;
	GameObject gunView;//This is our weapon view
	GameObject[] allWeapons;//This is our weapons

	int loadedSceneNumber;
	int currentLevelNumber;

	public GameObject[] allStars;
	public GameObject policeCar;
	int totalTriano;
  int totalTimePlayed;

	/************************** sound obj************************************/
	SoundPlayerScript soundObj;
	/************************** sound obj************************************/

    GameObject my_gun;
	/************************** death stat counter ***********************************/
	public Text deathCounterText;
	int deathChecker;
	/************************** death stat counter ***********************************/
	/************************** Funcion of Scene Hadling **********************/
	public string TargetTag;
	/// <summary>
	/// Counts up only while isGameComplete is false, so it stops once a poll records a result.
	/// </summary>
	float gameTimer;
	bool isGameComplete;

	public Current_Scene current_sceneNumber;
	public enum Current_Scene 
	{
		levelOne,
		levelTwo,
		levelThree,
		levelFour,
		levelFive,
		levelSix,
		levelSeven,
		levelEight,
	};
	/************************** Funcion of Scene Handling **********************/

	/************************** Star Text ***************************************/
	public Text totalStarsText;
	int totalStars;
	/************************** Star Text ***************************************/
	// Use this for initialization

	void Start()
	{
        // Defaults to 1 and drives the modulo-4 ad choice in ShowIntersertialAdds.
        totalTimePlayed = PlayerPrefs.GetInt("TotalPlayed",1);

		totalStars = PlayerPrefs.GetInt("TotalStars",0);
		totalStarsText.text = totalStars.ToString();
		totalTriano = 0;
		isMissionFailed = false;
		isMissionComplete = false;
		/*********************************Sound Handling*************************************************/
		loadedSceneNumber = PlayerPrefs.GetInt("SelectedLevel",1);
		/*********************************Sound Handling*************************************************/
		SpecificStatusChecker(loadedSceneNumber);

		// LevelHandler must exist in the scene, because Find returns null otherwise and the
		// GetComponent calls below throw.
		lvlHandler = GameObject.Find("LevelHandler");

		HudPanell = lvlHandler.GetComponent<LevelHandler>().HudPanel;
		MissionCompletePanel = lvlHandler.GetComponent<LevelHandler>().MissionCompletePanel;
		FailedPanel = lvlHandler.GetComponent<LevelHandler>().FailedPanel;
		playerObj = lvlHandler.GetComponent<LevelHandler>().player;
		gunView = lvlHandler.GetComponent<LevelHandler>().gunView;
		allWeapons = lvlHandler.GetComponent<LevelHandler>().myAllWeapons;
        // Needs myAllWeapons to hold at least one entry.
        my_gun = allWeapons[0];
		AdMob.requestInterstital(UtilityClass.android_Interstitial_ID,UtilityClass.IOS_Interstitial_ID);
		soundObj = lvlHandler.GetComponent<SoundPlayerScript>();


	} // Update is called once per frame

	void Update()
	{

		if(!isGameComplete)
		{
			gameTimer += Time.deltaTime;
		}
	}

	void SpecificStatusChecker(int lvlNumber)
	{
		// Only the levelTwo scene with saved selected level 2 uses the level-2 checker, which also
		// needs the police car. Every other combination uses the generic checker.
		if(current_sceneNumber == Current_Scene.levelOne)
		{
			InvokeRepeating("GameStatusChecker",5,.5f);
		}
		else if(current_sceneNumber == Current_Scene.levelTwo)
		{
			if(lvlNumber == 2)
			{
				InvokeRepeating("GameStatusCheckerLvl2",5,.5f);
			}
			else
			{
				InvokeRepeating("GameStatusChecker",5,.5f);
			}
		}
		else if(current_sceneNumber == Current_Scene.levelThree)
		{
			InvokeRepeating("GameStatusChecker",5,.5f);
		}
		else if(current_sceneNumber == Current_Scene.levelFour)
		{
			InvokeRepeating("GameStatusChecker",5,.5f);
		}
		else if(current_sceneNumber == Current_Scene.levelFive)
		{
			InvokeRepeating("GameStatusChecker",5,.5f);
		}
		else if(current_sceneNumber == Current_Scene.levelSix)
		{
			InvokeRepeating("GameStatusChecker",5,.5f);
		}
		else if(current_sceneNumber == Current_Scene.levelSeven)
		{
			InvokeRepeating("GameStatusChecker",5,.5f);
		}
		else if(current_sceneNumber == Current_Scene.levelEight)
		{
			InvokeRepeating("GameStatusChecker",5,.5f);
		}
	}

	void GameStatusChecker()
	{
		
		GameObject[] allEnemis = GameObject.FindGameObjectsWithTag(TargetTag);
		int enemisLeft = allEnemis.Length;
		print ("Need to Kill"+needToKill);
		// Kill target met: schedules YouWin four seconds later and stops this repeating check.
		if(totalNumberOfKilled>=needToKill)
		{
			print("You winn");
			isGameComplete = true;
			Invoke("YouWin",4);
			CancelInvoke("GameStatusChecker");
		}


		// Failure path: plays the death sound and calls YouFailed, which cancels polling.
		if(isMissionFailed)
		{
			print("Failedd");
			isGameComplete = true;
			soundObj.PlayMyDeathSound();
			Invoke("BloodCancel",5f);
			YouFailed();
		}
		else if(isMissionComplete)
		{
			print("You winn");
			isGameComplete = true;
			Invoke("YouWin",4);
			CancelInvoke("GameStatusChecker");
			
		}

		// Keeps an interstitial loading on each poll while the level runs.
		if(!AdMob.isInterstitalReady())
		{
			AdMob.requestInterstital(UtilityClass.android_Interstitial_ID,UtilityClass.IOS_Interstitial_ID);
		}
		

	}

	void BB()
	{
	}

	void BloodCancel()
	{
		CancelInvoke("BB");
	}
	
	void YouWin()
	{
		print ("You Win");
        // Saves the loaded scene index before the chain that ends by loading scene 7.
        PlayerPrefs.SetInt("CurrenSceneNumber",Application.loadedLevel);
		UnlockNextLevel();
		// Win timing: the poll waits 4 s before YouWin, then 1 s to MissionCompletedMethod and 1 s
		// more to NowLoadUI, about 6 s in total. On failure, FailedMthod runs after 1.9 s and
		// NowLoadUI 1 s later.
		Invoke("MissionCompletedMethod",1);

	}
	
	void YouFailed()
	{
		print ("You Failed");
        PlayerPrefs.SetInt("CurrenSceneNumber",Application.loadedLevel);
        Invoke("FailedMthod",1.9f);
		CancelInvoke("GameStatusChecker");
	}

	void HidingGunMethod()
	{
	}

	void MissionCompletedMethod()
	{
		// Stores the outcome under MissionComplete before the next scene loads.
		PlayerPrefsHandler.SetBool("MissionComplete",true);
		Invoke("NowLoadUI",1f);
	}

    void NowLoadUI()
    {
		Application.LoadLevel(7);
    }

	void FailedMthod()
	{
		PlayerPrefsHandler.SetBool("MissionComplete",false);
		Invoke("NowLoadUI",1f);
	}

	void UnlockNextLevel()
	{
		UnlockNextLevelOfDareHuntMode();
	}

	void ShowIntersertialAdds()
	{
        print("Ads is showing");
        // Starting from the default of 1, calls with values 1, 2 and 3 use AdMob, and the fourth
        // call, with value 4, shows a Unity ad.
        if(totalTimePlayed%4==0)
        {
            StartCoroutine(ShowUnityAd());
        }
        else
        {
            if(!AdMob.isInterstitalReady())
            {
                AdMob.requestInterstital(UtilityClass.android_Interstitial_ID, UtilityClass.IOS_Interstitial_ID);
                // If no interstitial is ready, it requests one and tries again after one second.
                // The check below still shows it at once if it became ready.
                Invoke("ShowNow", 1.0f);
            }
            if (AdMob.isInterstitalReady())
            {
                AdMob.displayInterstital();
            }
        }

        totalTimePlayed++;
        PlayerPrefs.SetInt("TotalPlayed", totalTimePlayed);
	}

    void ShowNow()
    {
        AdMob.displayInterstital();
    }

	void UnlockNextLevelOfDareHuntMode()
	{
		
		currentLevelNumber = PlayerPrefs.GetInt("SelectedLevel",1);
		int totalClear = PlayerPrefs.GetInt("NoOfLevelsClearedForModeOne",0);
		print ("No of Cleared Leves"+ totalClear);
		print("Current level is"+currentLevelNumber);
		// The cleared count only rises to the current level and stops changing once it reaches 10.
		// For example, with 3 cleared and level 5 won it saves 5, but replaying level 2 with 5
		// cleared leaves it at 5.
		if(totalClear<=currentLevelNumber && totalClear<10)
		{
			PlayerPrefs.SetInt("NoOfLevelsClearedForModeOne", currentLevelNumber);
		}
	}

	IEnumerator ShowUnityAd()
	{
	    // Waits one frame at a time until Unity Ads is ready, with no time limit.
	    while (!Advertisement.IsReady())
	    {
	        yield return null;
	    }
	    Advertisement.Show();
	}
	/************************** For Levle 2 ************************************/
	void GameStatusCheckerLvl2()
	{
		GameObject[] allEnemis = GameObject.FindGameObjectsWithTag(TargetTag);
		int enemisLeft = allEnemis.Length;
		
		// A win here needs both the kill target and an active police car. If no tagged enemies
		// remain without that, the mission fails.
		if(totalNumberOfKilled>=needToKill && policeCar.activeInHierarchy)
		{
			print("You winn");
			Invoke("YouWin",4);
			CancelInvoke("GameStatusCheckerLvl2");
		}
		else if(enemisLeft<=0)
		{
			isMissionFailed = true;
			
			print("Enemis 0");
		}

		if(isMissionFailed)
		{
			print("Failed call");
			soundObj.PlayMyDeathSound();
			Invoke("BloodCancel",5f);
			YouFailed();
			CancelInvoke("GameStatusCheckerLvl2");
		}
		else if(isMissionComplete)
		{
			print("You winn");
			Invoke("YouWin",4);
			CancelInvoke("GameStatusCheckerLvl2");
			
		}

    }

	IEnumerator GiveStars(int noOfStars)
	{
		// Adds the stars to the saved total first, then reveals one star per second. noOfStars
		// must not exceed the length of allStars.
		totalStars += noOfStars;
		PlayerPrefs.SetInt("TotalStars",totalStars);
		for(int i=0;i<noOfStars;i++)
		{
			allStars[i].SetActive(true);
			yield return new WaitForSeconds(1f);
		}
	}
	
}
