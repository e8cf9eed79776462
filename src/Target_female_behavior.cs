/*
 * Moves a target along a NavMesh toward a random tagged point using an Animator or a legacy
 * Animation. Once it is within 2 units of its destination, it marks the mission failed on the
 * LevelHandler's ScoreScript. After Gun.isFired is set, it waits timeToWait seconds and then runs
 * at double speed. When the root's tag no longer equals myTag, it removes its Rigidbody and
 * disables itself, so Update stops.
 */
using UnityEngine;

public class Target_female_behavior : MonoBehaviour {
	
	public enum AnimationType{
		Animator_enemy,
		Animation_enemy
	}
	
	public enum EnemyType{
		IdleEnemy,WalkingEnemy,AttackingEnemy
	}
	#region 	public varible

	public float speed;																//enemy movement speed
	
	private GameObject[] patrolingPoinsts;											//path to travel for walking enemy movement
	
    private NavMeshAgent agent;														//target or the path for enemy to follow  
	
	public string PointsTag;
	
	public string idleAnimationName,walkAnimationName,runAnimationName,
					
					attackAnimationName;
	
	private Animator anim;

    private Animation animation;
	
	public GameObject animatorObj;

    public string myTag;

    private GameObject lvlHandler;
    private ScoreScript scoreObj;
	
    public AnimationType anim_type;	
	
	public EnemyType enemy_Type;
	
	public float animationSpeed=1f;
	
	public float timeToWait=1f;
			
	#endregion
	
	#region Build In Function
	void Start () {

        // This runs before the attacking check, so every type needs a LevelHandler object in the
        // scene.
        lvlHandler = GameObject.Find("LevelHandler");
        scoreObj = lvlHandler.GetComponent<ScoreScript>();

		if(enemy_Type==EnemyType.AttackingEnemy)
			EnableScriptsToAttack();
		else
		{
			if(anim_type==AnimationType.Animator_enemy)
			   anim=animatorObj.GetComponent<Animator>();
			else
			   animation=animatorObj.GetComponent<Animation>();		
		
			patrolingPoinsts = GameObject.FindGameObjectsWithTag(PointsTag);
			agent=transform.root.GetComponent<NavMeshAgent>();
			agent.speed = speed;
	
			agent.destination=patrolingPoinsts[Random.Range(0,patrolingPoinsts.Length)].transform.position;
						
			if(enemy_Type==EnemyType.WalkingEnemy){
				
				if(anim_type==AnimationType.Animator_enemy)
					anim.SetBool("isWalk",true);
				else
					animation.CrossFade(walkAnimationName);
				// The first call comes after 7 to 12 seconds, then it repeats every 5 to 14
				// seconds.
				InvokeRepeating("SwitchinhAnimationForWalking",Random.Range(7,13),Random.Range(5,15));
			}
			
			if(enemy_Type==EnemyType.IdleEnemy)
			   agent.speed=0f;
		}
	}
	

	void  Update(){
		if(agent.remainingDistance<2f)
			scoreObj.isMissionFailed=true;
		
		// myTag is set in the inspector and compared every frame against the root's current tag.
		if(Gun.isFired && this.transform.root.tag==myTag)
		{
			timeToWait-=Time.deltaTime;
			if(timeToWait<=0)
			{
			  if(anim_type==AnimationType.Animator_enemy)
				anim.SetBool("isAttack",true);
			  else
                animation.CrossFade(runAnimationName); 
			  agent.speed=speed*2f;
			}
		}		
        else if (this.transform.root.tag != myTag)
        {
            Destroy(GetComponent<Rigidbody>());
            this.GetComponent<Target_female_behavior>().enabled = false;
       }
	}
		
	
	#endregion
	
	#region User Defined Functions
	void SwitchinhAnimationForWalking(){
		if(Gun.isFired)
		   CancelInvoke("SwitchinhAnimationForWalking");
		else
		{
			// Draws 4, 5 or 6; a 5 leaves speed and animation unchanged.
			int rand=Random.Range(4,7);
			if(rand==5)
			{		
			}
			else
			{
			   agent.speed=speed;
			   if(anim_type==AnimationType.Animator_enemy)
				 anim.SetBool("isWalk",true);
			    else
				 animation.CrossFade(walkAnimationName);
			}
		}  
	}
	
	// Attacking enemies get no agent or patrol, so this script stops before its first Update.
	void EnableScriptsToAttack(){
		enabled = false;
	}
	
	#endregion
	
}
