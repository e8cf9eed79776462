using UnityEngine;

/// <summary>
/// Sets up a level mode when enabled: it activates each object in target_elements and writes the
/// target name and objective into their UI texts.
/// </summary>
public class lvl2_mode1 : MonoBehaviour {

	public GameObject[] target_elements;

	public string targetName;
	public UnityEngine.UI.Text nameContainer;

	public string ObjectiveDescription;
	public UnityEngine.UI.Text objectiveContainerText;

	// Use this for initialization
	void Start () {
	
	}
	void OnEnable(){
	
		// An empty array activates nothing. A null entry throws before the texts are set.
		for(int i=0;i<target_elements.Length ;i++ ){
		
			target_elements[i].SetActive(true);
		
		}
		
		nameContainer.text = targetName;
		objectiveContainerText.text = ObjectiveDescription;
		
		
		
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
