/*
 * Spawns civilians every 2 seconds, and on one random tick reveals the real target. On each tick,
 * a roll of 4, 5 or 6 decides what happens. If the target is still hidden, a 5 activates it and
 * destroys dummyTarget a second later. Any other result spawns a random civilian prefab at
 * genPoint, but only while fewer than maximumLenght objects tagged Civilian exist.
 */
using UnityEngine;

public class EnemyGenerator_lvl7 : MonoBehaviour {

	public GameObject[] civilian;
	public GameObject target;
	public GameObject dummyTarget;
	public int maximumLenght;
	public GameObject genPoint;

	bool isTargetGenerated;

	void OnEnable () {
		isTargetGenerated = false;


			InvokeRepeating ("CivilianGenerator", 2f,2f);
	}


	
	// Update is called once per frame
	void Update () {
	
	}

	void CivilianGenerator(){

		GameObject[] civilians = GameObject.FindGameObjectsWithTag ("Civilian");
		int rand = Random.Range (4,7);

		// A tick that reveals the target spawns no civilian. After the reveal, every tick takes
		// the spawning branch.
		if (rand == 5 && isTargetGenerated == false) {
			target.SetActive(true);
			Invoke("DeleteDummyNow",1f);
			isTargetGenerated = true;
		} else {



			if (civilians.Length < maximumLenght) {

				Instantiate (civilian [Random.Range (0, civilian.Length)], genPoint.transform.position, Quaternion.identity);
			}
		}
	}

	void DeleteDummyNow(){
	
		Destroy(dummyTarget);
	
	}
}
