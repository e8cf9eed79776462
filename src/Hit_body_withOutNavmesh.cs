using UnityEngine;

/// <summary>
/// Handles a bullet hitting a person without using navigation. Start caches the player, the
/// distance label, ScoreScript, the sound player and a shader from the LevelHandler object. On a
/// hit, it scores or fails the mission by the root's tag. It then untags the root, plays the death
/// animation, shows the distance to the player and removes the body after 5 seconds.
/// </summary>
public class Hit_body_withOutNavmesh : AS_BulletHiter 
{


	GameObject lvlHandler;
	GameObject my_player;

	Shader normalShader;

	public GameObject rootObj;
	
	ScoreScript scoreObj;
	SoundPlayerScript soundObj;
	UnityEngine.UI.Text distance ;
	Animator anim;
	
	void Start ()
	{

		lvlHandler = GameObject.Find("LevelHandler");
		my_player = lvlHandler.GetComponent<LevelHandler>().player;
		distance = lvlHandler.GetComponent<LevelHandler>().distance_Enemy;
		scoreObj = lvlHandler.GetComponent<ScoreScript>();
		soundObj = lvlHandler.GetComponent<SoundPlayerScript>();
		normalShader = lvlHandler.GetComponent<LevelHandler>().NormalShader;

		anim = rootObj.GetComponent<Animator>();
		

	}
	
	public override void OnHit(RaycastHit hit, AS_Bullet bullet)
	{

		// The sound, animation and distance update run on every hit, including hits on a body that
		// is already dead.
		soundObj.PlayEnemyDeathSound ();



		// Hitting the right tag raises the kill count; any other living person fails the mission.
		if (rootObj.transform.tag == scoreObj.TargetTag) {
		
			scoreObj.totalNumberOfKilled +=1;


			print("Sahi banda mara gaya");
	
		}


		else if (rootObj.transform.tag != "Untagged"){
		
			scoreObj.isMissionFailed = true ;
		
		}

		// After this, a later hit on the same body matches neither branch above, as long as
		// TargetTag is not Untagged. Each kill is therefore counted once.
		rootObj.transform.tag = "Untagged";

		anim.SetTrigger("death1");

		// The cast truncates the distance, so 37.8 units shows as "37m".
		distance.text = ((int)Vector3.Distance(transform.position, my_player.transform.position)).ToString()+"m";

		Destroy (rootObj,5);

		AddAudio (hit.point);

		base.OnHit(hit, bullet);
	}


	/// <summary>
	/// Swaps the shader on every renderer under the root. Reading rend.material gives each renderer
	/// its own material instance.
	/// </summary>
	void setTo_NormalShader(){
		
		Renderer[] renderers = transform.root.GetComponentsInChildren<Renderer>();
		
		foreach(Renderer rend in renderers) {
			
			rend.material.shader = normalShader;
			
		}
		
	}
}
