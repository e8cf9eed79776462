/*
 * Clones a random prefab from CarPrefabs at this object's position and rotation on a repeating
 * timer, and gives its AnimalController a run speed between the two speed fields.
 */
using UnityEngine;

public class Spawn : MonoBehaviour {

    public GameObject[] CarPrefabs;

    public float min_speedVal = 20f;
    public float max_speed_val = 40f;

    // Use this for initialization
    void Start () {

        // Integer Range excludes its maximum, so the first spawn comes after 3 to 5 seconds and
        // later ones every 12 to 19 seconds.
        InvokeRepeating("CarGene", UnityEngine.Random.Range(3, 6), UnityEngine.Random.Range(12, 20));

    }
	
	// Update is called once per frame
	void Update () {
		
	}

    private void CarGene()
    {

        GameObject car = Instantiate(CarPrefabs[UnityEngine.Random.Range(0, CarPrefabs.Length)], transform.position, transform.rotation);

        car.GetComponent<AnimalController>().runSpeed = UnityEngine.Random.Range(min_speedVal, max_speed_val);
   

    }
}
