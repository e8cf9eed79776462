using UnityEngine;

/// <summary>
/// On the LevelHandler object: counts the round down in scaled time; when it runs out the mission
/// fails.
/// </summary>
public class timerScript : MonoBehaviour {

	public float RoundTime;

	void Update () {
		if (RoundTime > 0) {
			RoundTime -= Time.deltaTime;
			if (RoundTime <= 0)
				GetComponent<ScoreScript>().isMissionFailed = true;
		}
	}
}
