using UnityEngine;

public class LookAt : MonoBehaviour {
	public GameObject target;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Re-aims every frame; target must be assigned or this throws.
		transform.LookAt(target.transform.position);
	}
}
