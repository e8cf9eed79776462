using UnityEngine;


/// <summary>
/// Moves the object along a Rail one segment at a time and fails the mission when it reaches the
/// end. Start caches ScoreScript from LevelHandler. Each frame, Play advances a 0-to-1 position
/// within the current segment. It places and turns the object with the rail's PositionOnRail and
/// Orientation.
/// </summary>
public class Mover : MonoBehaviour {
	
	
	public Rail rail;
	public PlayModeRail mode;
	public bool isReveresed= false;
	public bool isLooping= false;
	public float speed = 2.5f;
	public bool pingPong;

	int currentSeg;
	float transition;

	bool isCompleted;

	GameObject lvlHandler;
	ScoreScript scoreObj;

	void Start () {

		lvlHandler = GameObject.Find("LevelHandler");
		scoreObj = lvlHandler.GetComponent<ScoreScript>();

	
		}
	// Update is called once per frame
	void Update () {
		
		if(!rail) {
			return;
		}


		
		if(!isCompleted){
			
			Play();

		}
		
		
	}
	void Play() {


		// transition factor.
		transition += ( Time.deltaTime * 1 / 2.5f ) * speed;
		
		if(transition>1) {
			
			// Any overshoot past 1 is dropped rather than carried into the next segment.
			transition = 0f;
			currentSeg++;

			
			// With 5 nodes there are 4 segments. Moving onto index 4 ends the run before that
			// index is passed to the rail.
			if(currentSeg == rail.nodes.Length-1){

						scoreObj.isMissionFailed = true;
				isCompleted = true;

				return;
				
			}
		} else if(transition<0f) {
			
			transition = 1f;
			currentSeg--;

			
		}

		
		transform.position = rail.PositionOnRail(currentSeg, transition,mode);
		transform.rotation = rail.Orientation(currentSeg, transition);
		
	}

}
