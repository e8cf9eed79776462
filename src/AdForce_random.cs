/*
 * Gives this object's Rigidbody one random push and spin when the component starts, each axis an
 * integer from 20 to 49.
 */
using UnityEngine;

public class AdForce_random : MonoBehaviour {

    Rigidbody rb;
	void Start () {
     
        rb = GetComponent<Rigidbody>();
        
        rb.AddForce(Random.Range(20, 50), Random.Range(20, 50), Random.Range(20, 50));
        rb.AddRelativeTorque(Random.Range(20, 50), Random.Range(20, 50), Random.Range(20, 50));
      
       
	}

	// Update is called once per frame
	void Update () {
	
	}
}
