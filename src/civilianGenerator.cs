/*
 * Spawns a random civilian prefab at a random civilianGen-tagged point every few seconds, but only
 * while fewer than maximumLenght Civilian-tagged objects exist.
 */
using UnityEngine;


public class civilianGenerator : MonoBehaviour {

    public GameObject[] civilian;
    GameObject[] allCivilianGenPosition;
    public int maximumLenght = 5;
	void Start () {
        allCivilianGenPosition = GameObject.FindGameObjectsWithTag("civilianGen");
        // The interval is picked once: the int overload of Random.Range(5,7) gives 5 or 6 seconds.
        InvokeRepeating("GenrateNow",2,Random.Range(5,7));
	}
	
	// Update is called once per frame
	void Update () {

	}
    void GenrateNow()
    {
        GameObject[] allCivilian = GameObject.FindGameObjectsWithTag("Civilian");
        if (allCivilian.Length < maximumLenght)
        {
            Instantiate(civilian[Random.Range(0, civilian.Length)], allCivilianGenPosition[Random.Range(0, allCivilianGenPosition.Length)].transform.position, Quaternion.identity);
        }    
    }
}
