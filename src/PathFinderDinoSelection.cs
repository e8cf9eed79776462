using UnityEngine;

/// <summary>
/// Walks the object through wayPoints in order and fails the mission if it gets past the last one.
/// OnEnable starts the attack animation and caches ScoreScript. Start aims at the first waypoint.
/// Each frame it moves toward the current waypoint and advances to the next one within
/// minimumDistance. It only advances while rootObj keeps the tag my_tag, and any other tag freezes
/// it.
/// </summary>
public class PathFinderDinoSelection : MonoBehaviour {

	public GameObject[] wayPoints;
	private GameObject currentWayPoint;
	private int currentIndex;
	public float moveSpeed;
	public string my_tag;


	Animator anim;
	GameObject lvlHandler;
	ScoreScript scoreObj;



	public float minimumDistance=2f;
	public float timeToWait = 1f;
	public GameObject rootObj;

	void OnEnable() {


		// OnEnable runs before Start, so the animator is ready before the first Update.
		anim = GetComponent<Animator>();

					anim.SetBool("isAttack",true);


		lvlHandler = GameObject.Find("LevelHandler");
		scoreObj = lvlHandler.GetComponent<ScoreScript>();


	}
	void Start () {
		

				// An empty wayPoints array throws here.
				currentWayPoint = wayPoints [0];
				currentIndex = 0;
		 
	
	}
	
	void Update () {

		// Movement runs before the tag check, so a frozen object still gets this call, with zero
		// speed.
		MoveTowardWaypoint ();

		if (rootObj.transform.tag == my_tag) {

						if (Vector3.Distance (currentWayPoint.transform.position, transform.position) < minimumDistance) {

								currentIndex++;

								// With 3 waypoints, leaving index 2 wraps to 0, fails the mission
								// and sets the speed to 0.
								if (currentIndex > wayPoints.Length - 1) {

										currentIndex = 0;
										print ("Reached");

									anim.SetBool("isReached",true);
									scoreObj.isMissionFailed =true;
									moveSpeed = 0;
								}


								currentWayPoint = wayPoints [currentIndex];



						} 
				} else {
						moveSpeed = 0;
				}

	}

	void MoveTowardWaypoint(){

		Vector3 direction = currentWayPoint.transform.position - transform.position;

		Vector3 velocity = direction.normalized * moveSpeed*Time.deltaTime;

		transform.position += velocity;


		// The factor of 0.5*deltaTime turns the object only a small part of the way toward its
		// heading each frame.
		transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(direction),0.5f * Time.deltaTime);

	}
}
