using UnityEngine;

/// <summary>
/// On a target's body: a blast kills that target.
/// </summary>
public class Status : MonoBehaviour {

	public void DeathByBlast () {
		GameObject.Find("LevelHandler").GetComponent<ScoreScript>().totalNumberOfKilled += 1;
		transform.root.tag = "Untagged";
		Destroy(transform.root.gameObject, 5);
	}
}
