/*
 * Runs a patrolling enemy until a shot is fired, then hands it over to an attack component. Awake
 * caches ScoreScript from LevelHandler. In Start, attacking enemies switch components at once.
 * Other enemies pick a random point tagged PointsTag as their NavMeshAgent destination and keep
 * re-picking as they arrive. Walking enemies also toggle between walking and standing on a random
 * timer. Once Gun.isFired is set and the root still has its original tag, timeToWait counts down,
 * and then the agent speeds up, the components swap and the attack animation starts.
 */
using UnityEngine;

public class EnemyBehavior : MonoBehaviour {

	public string scriptToEnable;
	public string thisScript;
	public float animationSpeed = 1f;
	public float timeToWait = 1f;
	public float speed;
	private GameObject[] patrolingPoinsts;
	private NavMeshAgent agent;
	public string PointsTag;
	
	GameObject lvlHandler;
	ScoreScript scoreObj;
	
	
	
	Animator anim;
	public GameObject animatorObj;
	
	
	public enum EnemyType{IdleEnemy,WalkingEnemy,AttackingEnemy}
	public EnemyType enemy_Type ;
	string my_tag;


	void Awake () {
		
		
		lvlHandler = GameObject.Find("LevelHandler");
		scoreObj = lvlHandler.GetComponent<ScoreScript>();
		
	}
	
	// Use this for initialization
	void Start () {
		
		// Attacking enemies hand over to their attack script at once, with no patrol.
		if (enemy_Type == EnemyType.AttackingEnemy) {

			EnableScriptsToAttack();

		}

		else {

			// anim, the patrol points and agent are only set on this branch. The Update code below
			// relies on them.
			anim = animatorObj.GetComponent<Animator>();


			patrolingPoinsts = GameObject.FindGameObjectsWithTag (PointsTag);
			
			agent = transform.root.GetComponent<NavMeshAgent>();
			
			agent.speed = speed;

			
			// Random.Range with ints excludes the upper bound, so any index from 0 to Length-1 can
			// come up. An empty point list throws here.
			agent.destination = patrolingPoinsts[Random.Range(0,patrolingPoinsts.Length)].transform.position;

			if(enemy_Type == EnemyType.WalkingEnemy){
			
				anim.SetBool("isWalk",true);

				print("walk");
			
				// The first toggle comes after 6 to 9 seconds and repeats every 5 to 14 seconds.
				// Both values are drawn once here.
				InvokeRepeating("SwitchinhAnimationForWalking",Random.Range(6,10),Random.Range(5,15));
			
			}

			if(enemy_Type == EnemyType.IdleEnemy){
			
				// An idle enemy still gets a destination but cannot move until the agent's speed
				// is raised.
				agent.speed = 0f;
			
			}

		}

		my_tag = transform.root.tag;
	
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// The next point is drawn at random and may be the same one it just reached.
		if(agent.remainingDistance<2){
		
			agent.destination = patrolingPoinsts[Random.Range(0,patrolingPoinsts.Length)].transform.position;
		}


		// Comparing with the tag saved in Start means an enemy whose root tag has changed, for
		// example after being hit, no longer reacts to the shot.
		if(Gun.isFired == true && transform.root.tag == my_tag){

			timeToWait -= Time.deltaTime;

			if(timeToWait<=0){

				agent.speed = speed*2;

				(GetComponent(scriptToEnable) as MonoBehaviour).enabled = true;
				(GetComponent(thisScript) as MonoBehaviour).enabled = false;

				anim.SetBool("isAttack",true);
			}
		}


	}

	void SwitchinhAnimationForWalking(){
	
		if(Gun.isFired == true){
		
			CancelInvoke("SwitchinhAnimationForWalking");
		}
		
		else{
		
			// Range(4,8) yields 4 to 7, so the enemy walks on one toggle in four and stands still
			// otherwise.
			int rand = Random.Range(4,8);

			if(rand==5){

				agent.speed = speed;

				anim.SetBool("isWalk",true);
			
			}
		
			else{

				print("Stop");

				anim.SetBool("isWalk",false);

				agent.speed = 0f;
			
			}
		
		}
		

		
		
	}


	void EnableScriptsToAttack(){

		(GetComponent(scriptToEnable) as MonoBehaviour).enabled = true;
		(GetComponent(thisScript) as MonoBehaviour).enabled = false;
	}
	
}
