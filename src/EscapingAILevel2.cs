/*
 * When enabled, sends the root object's NavMeshAgent at runSpeed toward finalDestination and
 * starts a run animation, either as an Animator flag or as a legacy clip, chosen by anim_Type.
 * Each frame, once the agent is within 3 units of its path end, it sets isMissionFailed on the
 * LevelHandler's ScoreScript.
 */
using UnityEngine;
using UnityEngine.UI;

public class EscapingAILevel2 : MonoBehaviour
{
    #region variables

    public enum AnimType
    {
        Anim_Animator,
        Anim_Animation
    }


    public float speed;
    public float runSpeed;
    public float timeToWait = 1f;
    NavMeshAgent agent;
    public GameObject finalDestination;
    public string myTag;
    public string runAnimationName;

    Animator anim;
    Animation animation;
    GameObject lvlHandler;
    ScoreScript scoreObj;

    public AnimType anim_Type;

    #endregion

    #region Unity functions

    // Use this for initialization
    void OnEnable()
    {
        // The agent is taken from the hierarchy root, so this script can sit on a child model.
        agent = gameObject.transform.root.GetComponent<NavMeshAgent>();
        agent.speed = runSpeed;
        agent.destination = finalDestination.transform.position;

        if (anim_Type == AnimType.Anim_Animator)
        {
            anim = GetComponent<Animator>();
            anim.SetBool("isAttack", true);
        }

        if (anim_Type == AnimType.Anim_Animation)
        {
            animation = GetComponent<Animation>();
            animation.Play(runAnimationName);
        }


        // Needs a scene object named exactly LevelHandler that carries a ScoreScript.
        lvlHandler = GameObject.Find("LevelHandler");
        scoreObj = lvlHandler.GetComponent<ScoreScript>();
    }

    void Start()
    {
    }
	
    // Update is called once per frame
    void Update()
    {
        // The flag is set to true again on every frame the agent stays inside this range.
        if (agent.remainingDistance < 3)
        {
            if (anim_Type == AnimType.Anim_Animator)
            {

            }
            else if (anim_Type == AnimType.Anim_Animation)
            {
              
                animation.CrossFade(runAnimationName);
            }

            scoreObj.isMissionFailed = true;
        }
    }
	
    #endregion

   
}
