using UnityEngine;

public class LevelManager : MonoBehaviour
{
    public GameObject MissionCompletePanel;
    public GameObject FailedPanel;

	// Use this for initialization
	void Start () {
        // Exactly one of the two panels is activated, chosen by the saved MissionComplete flag.
        if (PlayerPrefsHandler.GetBool("MissionComplete"))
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
