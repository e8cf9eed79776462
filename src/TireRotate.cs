using UnityEngine;

public class TireRotate : MonoBehaviour {

	/// <summary>
	/// Static, so every tire shares the flag; any Start resets it to true for all.
	/// </summary>
	public static bool isTireRotate;
	public float speed;
	public Vector3 r = new Vector3 (-3, 0,0);
	// Use this for initialization
	void Start () {
		

		isTireRotate = true;
	}
	
	// Update is called once per frame
	void Update () {

		// The rotation is scaled by both r and speed; with r at -3 on x, the spin runs about the
		// local x axis.
		if(isTireRotate == true){
	
			transform.Rotate(r*speed*Time.deltaTime);

		}
	}
}
