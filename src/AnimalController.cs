/*
 * Drives the object forward by runSpeed each frame. Once its root no longer carries rootTag, it
 * also shrinks runSpeed toward zero.
 */
using UnityEngine;

public class AnimalController : MonoBehaviour {


	public string rootTag;
	public float runSpeed;
	bool  gameOver=false;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		if (transform.root.tag == rootTag) {
		
			transform.Translate(Vector3.forward*runSpeed * Time.deltaTime);

		} 

		else {

			transform.Translate(Vector3.forward*runSpeed * Time.deltaTime);

			if(runSpeed<0){
			
				// The result is multiplied by deltaTime, so the speed collapses almost at once.
				// For example, runSpeed 5 at deltaTime 0.02 becomes (5-0.1)*0.02 = 0.098, and the
				// next frame clamps it to 0.
				runSpeed = (runSpeed+0.1f)*Time.deltaTime;
			
				if(runSpeed>=0){
				
					runSpeed = 0;
				
				}

			
			}

			else{
			
				runSpeed =  (runSpeed-0.1f)*Time.deltaTime;
			
				if(runSpeed<=0){
				
					runSpeed = 0;
				
				}

			
			}
		
		}

	
	}
}
