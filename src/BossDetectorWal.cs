using UnityEngine;

public class BossDetectorWal : MonoBehaviour {

	public GameObject police_car ;
	public string detectionTag ;
	// Use this for initialization
	void Start () {}
	
	// Update is called once per frame
	void Update () {}
	void OnTriggerEnter(Collider other)
	{
		// Substring match, so any root tag containing detectionTag triggers the swap.
		if(other.transform.root.tag.Contains(detectionTag))
		{
			police_car.SetActive (true);
			
			Destroy(transform.root.gameObject);
		}
	}
}
