/*
 * Moves a car forward by runSpeed each frame and forces it to a stop after stopTime seconds. Once
 * the root's tag stops matching rootTag, the same speed-decay rule as AnimalController applies. On
 * enable it schedules the stop and caches ScoreScript from the object named LevelHandler, which
 * must exist or the lookup below throws.
 */
using UnityEngine;

public class CarAILvl2 : MonoBehaviour {


	public string rootTag;
	public float runSpeed;
	public float stopTime ;
	
	bool  gameOver=false;


	GameObject lvlHandler;
	ScoreScript scoreObj;

	public float  GameOverTimer;

	void OnEnable(){


				// Invoke looks the method up by name. Every enable schedules a further stop, and
				// earlier ones are not cancelled.
				Invoke ("StopTheCar", stopTime);

	lvlHandler = GameObject.Find("LevelHandler");
		scoreObj = lvlHandler.GetComponent<ScoreScript>();



				
	}
	
	void Update () {
		
		if (transform.root.tag == rootTag) {
			
			transform.Translate(Vector3.forward*runSpeed * Time.deltaTime);
			
		} 
		
		else {
			
			transform.Translate(Vector3.forward*runSpeed * Time.deltaTime);
			
			if(runSpeed<0){
				
				// Multiplying by deltaTime shrinks the speed almost to zero within a frame, for
				// example -5 becomes (-4.9)*0.02 = -0.098. It is then clamped to 0 once it crosses
				// zero.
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

	void StopTheCar(){

		runSpeed = 0;
	}

}
