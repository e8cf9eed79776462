/*
 * Each time the component is enabled, it gets the object's Rigidbody and applies one push of
 * directions times power, scaled by that frame's deltaTime.
 */
using UnityEngine;

public class AdFor : MonoBehaviour {

	Rigidbody rigid;
	public Vector3 directions;
	public float power;

	void OnEnable() {
		rigid = GetComponent<Rigidbody>();
		rigid.AddForce (directions*power*Time.deltaTime);

	}
	void Update () {
	


	}
}
