/*
 * Sends a NavMesh civilian toward a random tagged patrol point and animates it through an Animator
 * or a legacy Animation, as anim_type selects. Start sets up the agent and, for walkers, a
 * repeating timer that restores walk speed and animation. Update destroys this object once it is
 * within 2 units of the destination. After the shared Gun.isFired flag is set, it switches to
 * running at double speed once timeToWait seconds have passed.
 */
using UnityEngine;

public class CivilianBehavior : MonoBehaviour {
	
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
	
    public AnimationType anim_type;	
	
	public EnemyType enemy_Type;
	
	public float animationSpeed=1f;
	
	public float timeToWait=1f;
			
	#endregion
	
	#region Build In Function
	void Start () {
		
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
	
			// Integer Random.Range excludes its upper bound, so every tagged point can be picked.
			agent.destination=patrolingPoinsts[Random.Range(0,patrolingPoinsts.Length)].transform.position;
						
			if(enemy_Type==EnemyType.WalkingEnemy){
				
				if(anim_type==AnimationType.Animator_enemy)
					anim.SetBool("isWalk",true);
				else
					animation.CrossFade(walkAnimationName);
				// The first call comes after 7 to 12 seconds, then every 5 to 14 seconds; both
				// values are drawn once here.
				InvokeRepeating("SwitchinhAnimationForWalking",Random.Range(7,13),Random.Range(5,15));
			}
			
			if(enemy_Type==EnemyType.IdleEnemy)
			   agent.speed=0f;
		}
	}
	
	
	void  Update(){
		if(agent.remainingDistance<2f)
			Destroy(gameObject);
		
		if(Gun.isFired && this.transform.root.tag=="Civilian")
		{
			// This counts down only while the root is tagged Civilian. With timeToWait at 1 and 60
			// fps, the switch comes after about 60 frames and is applied again every frame after
			// that.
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
        
	}
		
	#endregion
	

	#region User Defined Functions
	void SwitchinhAnimationForWalking(){
		if(Gun.isFired)
		   CancelInvoke("SwitchinhAnimationForWalking");
		else
		{
			// Draws 4, 5 or 6; a 5 changes nothing, so about one call in three keeps the current
			// speed and animation.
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
