using UnityEngine;

/// <summary>
/// Sets up a level mode when enabled. It activates e1 and e2 if they are assigned and fills the UI
/// with the target's name, picture, objective and title.
/// </summary>
public class Lvl5_mode1 : MonoBehaviour {

	public GameObject e1;
	public GameObject e2;




	public UnityEngine.UI.Image targetPicContainer;
	public Sprite targetPic;
	
	public string targetName;
	public UnityEngine.UI.Text nameContainer;
	
	public string ObjectiveDescription;
	public UnityEngine.UI.Text objectiveContainerText;
	
	public string titleString;
	public UnityEngine.UI.Text titleDesctionTextl;


	void OnEnable(){
		// Unity objects test false when unassigned or destroyed, so either object can be left
		// empty. The UI fields below have no such check and must be set.
		if(e1){
			e1.SetActive (true);
		}
		if(e2){
			e2.SetActive (true);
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
