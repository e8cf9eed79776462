using UnityEngine;

public class LevelManager : MonoBehaviour
{
    public GameObject MissionCompletePanel;
    public GameObject FailedPanel;

	// Use this for initialization
	void Start () {
        // Exactly one of the two panels is activated, chosen by the saved MissionComplete flag.
        bool value = PlayerPrefsHandler.GetBool("MissionComplete");
        if (value)
        {
            MissionCompletePanel.SetActive(true);
        }
        else
        {
            FailedPanel.SetActive(true);
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
