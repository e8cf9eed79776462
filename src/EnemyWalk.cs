/*
 * Moves an enemy along a NavMesh toward a random tagged point, using Animator bools for walking
 * and attacking. Once the agent is within 2 units of its destination, it reports mission failure
 * to the ScoreScript on the LevelHandler object. Awake caches that ScoreScript, and Start sets up
 * the agent and the walk timer. Update switches to attack at double speed once Gun.isFired is set
 * and timeToWait has run down.
 */
using UnityEngine;

public class EnemyWalk : MonoBehaviour {
	
	public enum EnemyType{
		IdleEnemy,WalkingEnemy,AttackingEnemy
	}
	#region 	public varible

	public float speed;																//enemy movement speed
	
	private GameObject[] patrolingPoinsts;											//path to travel for walking enemy movement
	
    private NavMeshAgent agent;														//target or the path for enemy to follow  
	
	public string PointsTag;
	
	GameObject lvlHandler;
	ScoreScript scoreObj;
	
	private Animator anim;
	
	public GameObject animatorObj;
	
	public EnemyType enemy_Type;
	
	string my_tag;
	
	public float animationSpeed=1f;
	
	public float timeToWait=1f;
		
	#endregion

    #region Awake Function

    void Awake()
    {
        lvlHandler = GameObject.Find("LevelHandler");
        scoreObj = lvlHandler.GetComponent<ScoreScript>();
    }

    #endregion
	
	#region Build In Function
	void Start () {
		
		if(enemy_Type==EnemyType.AttackingEnemy)
			EnableScriptsToAttack();
		else
		{
            anim = animatorObj.GetComponent<Animator>();


			patrolingPoinsts = GameObject.FindGameObjectsWithTag(PointsTag);
			agent=transform.root.GetComponent<NavMeshAgent>();
			agent.speed = speed;
	
			agent.destination=patrolingPoinsts[Random.Range(0,patrolingPoinsts.Length)].transform.position;
			
			if(enemy_Type==EnemyType.WalkingEnemy){
				
				anim.SetBool("isWalk",true);
				print("walk");
				InvokeRepeating("SwitchinhAnimationForWalking",Random.Range(6,10),Random.Range(5,15));
			}
			
			if(enemy_Type==EnemyType.IdleEnemy)
			   agent.speed=0f;
		}
		
		
		// This is saved after the attacking-enemy check, so it is set for every type; Update
		// reacts to shots only while the root still carries this tag.
		my_tag=this.transform.root.tag;
	}
	
	
	void  Update(){
		if(agent.remainingDistance<2f){
            print("Game Over");
			scoreObj.isMissionFailed=true;
		}
		
		if(Gun.isFired && transform.root.tag==my_tag)
		{
            timeToWait -= Time.deltaTime;
			if(timeToWait<=0)
			{
				anim.SetBool("isAttack",true);
			
				// This also doubles the speed of idle enemies, whose speed Start held at 0, so
				// they start moving.
				agent.speed=speed*2f;
			}
		}		
		
	}
		
	#endregion
	
	#region User Defined Functions
	void SwitchinhAnimationForWalking(){
		if(Gun.isFired)
            CancelInvoke("SwitchinhAnimationForWalking");
        else
        {
            print("Random");
            // Draws 4 or 5, so each call either halts the enemy or resumes walking, with even
            // odds.
            int rand = Random.Range(4, 6);
            if (rand == 5)
            {
                anim.SetBool("isWalk", false);
                agent.speed = 0;
            }
            else
            {
                agent.speed = speed;
                anim.SetBool("isWalk", true);
            }
        }
	}
	
	// Attacking enemies get no agent or patrol, so this script stops before its first Update.
	void EnableScriptsToAttack(){
		enabled = false;
	}
	
	#endregion
	
}
