using UnityEngine;

/// <summary>
/// Releases a hanging board when a bullet hits this object. It destroys this object, lets the board
/// fall under gravity and enables the board's AdFor to push it. It then plays the impact audio and
/// runs the base hit handling.
/// </summary>
public class Zanjeer : AS_BulletHiter 
{


	GameObject lvlHandler;
	GameObject my_player;

	Shader normalShader;
	public GameObject cam;
	public GameObject board;
	
	void Start ()
	{

		lvlHandler = GameObject.Find("LevelHandler");
		my_player = lvlHandler.GetComponent<LevelHandler>().player;
		
	}
	
	public override void OnHit(RaycastHit hit, AS_Bullet bullet)
	{

		print("hit" + transform.root.name);

		Destroy (this.gameObject);
		// Enabling AdFor triggers its OnEnable. The board therefore gets a single push each time
		// this runs.
		board.GetComponent<Rigidbody>().useGravity = true;
		board.GetComponent<AdFor>().enabled = true;


		AddAudio (hit.point);
		base.OnHit(hit, bullet);
	}

	/// <summary>
	/// Sets every renderer under the root to normalShader. In this class that field is only read
	/// here.
	/// </summary>
	void setTo_NormalShader(){
		
		Renderer[] renderers = transform.root.GetComponentsInChildren<Renderer>();
		
		foreach(Renderer rend in renderers) {
			
			rend.material.shader = normalShader;
			
		}
		
	}
}
