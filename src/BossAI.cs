/*
 * Sends the root NavMesh agent to a random patrol point found by PointsTag and stops it with a
 * meeting animation within 3 units. Once Gun.isFired is set and the root tag matches myTag, it
 * waits timeToWait seconds, then runs to finalDestination attacking.
 */
using UnityEngine;

public class BossAI : MonoBehaviour {

	public float speed ;
	public float animationSpeed = 1f;
	public float timeToWait = 1f;
	public float runSpeed ;

	private GameObject[] patrolingPoinsts ;
	private NavMeshAgent agent ;
	public string PointsTag ;
	public GameObject finalDestination ; 
	public string myTag ;
	private Animator  anim;
	// Use this for initialization
	void Awake () {
		anim = GetComponent<Animator>();
		
		patrolingPoinsts = GameObject.FindGameObjectsWithTag(PointsTag) ;
		
		agent = transform.root.GetComponent<NavMeshAgent>();
		agent.speed = speed;
		// Integer Random.Range excludes the maximum, so any index from 0 to Length-1 can be
		// picked.
		agent.destination = patrolingPoinsts[Random.Range(0, patrolingPoinsts.Length)].transform.position ;
		anim.SetBool("isWalk",true);
	}
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update ()
	{

		if(agent.remainingDistance < 3)
		{
			anim.SetBool("isStartMeeting",true);
			agent.speed =0 ;
		}
		if(Gun.isFired== true && transform.root.tag == myTag)
		{
			// The field itself counts down, so the delay passes only once, and every later frame
			// reapplies the run settings.
			timeToWait -= Time.deltaTime ;
			if(timeToWait <= 0)
			{
				agent.destination = finalDestination.transform.position ;
				anim.SetBool("isAttack" ,true);
				anim.SetBool("isWalk",true);
				agent.speed = runSpeed ;
			}

		}
		
	}
}
