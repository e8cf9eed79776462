using UnityEngine;

/// <summary>
/// Sets up a level mode when enabled. It sets the kill goal on ScoreScript to 1, activates lvlData
/// if assigned and fills the UI with the target's name, picture, objective and title.
/// </summary>
public class Lvl5_mode2 : MonoBehaviour {
	

	public GameObject lvlData;
	
	GameObject lvlHandler;
	ScoreScript scoreObj;
	
	public UnityEngine.UI.Image targetPicContainer;
	public Sprite targetPic;
	
	public string targetName;
	public UnityEngine.UI.Text nameContainer;
	
	public string ObjectiveDescription;
	public UnityEngine.UI.Text objectiveContainerText;
	
	public string titleString;
	public UnityEngine.UI.Text titleDesctionTextl;
	
	
	void OnEnable(){
		
		lvlHandler = GameObject.Find("LevelHandler");
		scoreObj = lvlHandler.GetComponent<ScoreScript>();
		// This runs on every enable and resets the goal to 1, whatever value it held before.
		scoreObj.needToKill = 1;

		if(lvlData){
			
			lvlData.SetActive (true);
		}
		nameContainer.text = targetName;
		objectiveContainerText.text = ObjectiveDescription;
		
		targetPicContainer.sprite = targetPic;
		
		titleDesctionTextl.text = titleString;
		
	}
	
	
	
	// Update is called once per frame
	void Update () {
		
	}
	
}
