/*
 * Flies the object in two legs and then hands control to another component. It moves straight to
 * destination1 at movingSpeed. Within 1 unit it halves the speed. It then heads for destination2
 * while losing 10 units per second of speed each second. Once it is within 1 unit of destination2
 * and timeToWait has run out, it enables the component named scriptToEnable and disables the one
 * named thisScript.
 */
using UnityEngine;

public class AiroPlaneAI : MonoBehaviour {


	public float movingSpeed;
	public Transform destination1;
	public Transform destination2;
	bool isReachedAtFirstPos;
	public string scriptToEnable;
	public string thisScript;
	public float timeToWait;



	// Use this for initialization
	void Start () {
	
		isReachedAtFirstPos = false;

	}
	
	// Update is called once per frame
	void Update () {
	
		if (isReachedAtFirstPos == false) {
		
			float distance = Vector3.Distance(transform.position,destination1.position);
		
			// The 1-unit tolerance means the plane switches legs slightly short of destination1.
			if(distance>1){
			
				transform.position = Vector3.MoveTowards(transform.position,destination1.position,movingSpeed*Time.deltaTime);
			
			}

			else {
			
				isReachedAtFirstPos = true;
				// With movingSpeed 40, the second leg starts at 20 and loses about 0.2 per frame
				// at 50 fps.
				movingSpeed = movingSpeed/2;
			
			}

		}


		else if (isReachedAtFirstPos == true) {
		
			// Never below 1, so the plane still reaches destination2.
			movingSpeed = Mathf.Max(movingSpeed - 10*Time.deltaTime, 1);

			transform.position = Vector3.MoveTowards(transform.position,destination2.position,movingSpeed*Time.deltaTime);

			float distance = Vector3.Distance(transform.position,destination2.position);

			if(distance<=1){
			
				// The wait only counts down on frames spent within 1 unit of destination2, so
				// timeToWait is used up as a remaining-time counter.
				timeToWait = timeToWait-Time.deltaTime;

				if(timeToWait<=0f){
				
					(GetComponent(scriptToEnable) as MonoBehaviour).enabled = true;
					(GetComponent(thisScript) as MonoBehaviour).enabled = false;
				
				}

			
			}
		
		
		}
	
	}
}
