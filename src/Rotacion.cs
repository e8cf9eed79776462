using UnityEngine;

public class Rotacion : MonoBehaviour {

	public Vector3 targetPosition;
	Quaternion targetRot;
	public float velocidad;
	// Use this for initialization
	void Start () {
		targetRot = Quaternion.Euler(0, velocidad, 0);
		
	}
	
	// Update is called once per frame
	void Update () {
		// Spins the point about world Y by velocidad degrees per frame; velocidad 2 laps in 180
		// frames.
		targetPosition = targetRot * targetPosition;
		transform.position = targetPosition;
		transform.Rotate(0,1,0);
		Debug.Log(transform.rotation);
	}
}
