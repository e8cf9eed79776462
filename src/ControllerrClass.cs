/*
 * Fires the player's gun automatically at whatever lies under the screen centre. Each frame it
 * casts a ray from the main camera through the middle of the viewport. It calls GunHanddle.Shoot
 * on playerr when the hit object's root is tagged Civilian or my_target or is named heli.
 */
using UnityEngine;

public class ControllerrClass : MonoBehaviour {
	bool walking;
	Vector3 spawnPoint;
	public float speed;

	GameObject lvlHandler;
	public GameObject playerr;

	Vector3 temp;

	Rigidbody rigidbody;

	public float range = 200f;


	void Start () {
		// spawnPoint, lvlHandler and rigidbody are set once here and not read again in this class.
		spawnPoint = transform.position;
		lvlHandler = GameObject.Find("LevelHandler");
		rigidbody = playerr.GetComponent<Rigidbody>();
	
	}
	

	void Update () {
		Ray ray = Camera.main.ViewportPointToRay(new Vector3(0.5f, 0.5f, range));
		RaycastHit hit;

		if(Physics.Raycast(ray,out hit))
		{
			
			
			// The root is checked here and the collider itself below. A collider tagged my_target
			// under a root also tagged my_target calls Shoot twice in one frame.
			if(hit.collider.transform.root.tag == "Civilian" || hit.collider.transform.root.tag == "my_target" || hit.collider.transform.root.name == "heli" )
			{
				walking = false;
				playerr.GetComponent<GunHanddle>().Shoot();

			}
			
			if(hit.collider.transform.tag == "my_target" )
			{
				walking = false;
				
				print(playerr.transform.name);
				playerr.GetComponent<GunHanddle>().Shoot();

			}
			else
				walking = true;
			
			
		}
	
	}
}
