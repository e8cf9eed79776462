using UnityEngine;

/// <summary>
/// Sets up a level mode when enabled. It activates the level data and target objects and changes
/// the scene's ambient colour and skybox. It then fills the UI with the target's name, picture,
/// objective and title.
/// </summary>
public class lvl2_mode2 : MonoBehaviour {



		public Color n_Col;
		public GameObject target;
		public Material m_skyBox;
		public GameObject lvlData;

	public UnityEngine.UI.Image targetPicContainer;
	public Sprite targetPic;
	
	public string targetName;
	public UnityEngine.UI.Text nameContainer;
	
	public string ObjectiveDescription;
	public UnityEngine.UI.Text objectiveContainerText;
	
	public UnityEngine.UI.Text titleDescriptionText;
	public string titleDesction;
	
	// Use this for initialization
	void Start () {
		
	}
	void OnEnable(){

		lvlData.SetActive(true);
		target.SetActive (true);
		// RenderSettings is global to the scene, so these lighting changes stay in effect after
		// this component is disabled.
		RenderSettings.ambientLight = n_Col;
		RenderSettings.skybox = m_skyBox;

		nameContainer.text = targetName;
		objectiveContainerText.text = ObjectiveDescription;
		
		targetPicContainer.sprite = targetPic;
		
		titleDescriptionText.text = titleDesction;
		
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
