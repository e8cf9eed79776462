using UnityEngine;

/// <summary>
/// Makes a drum-like object explode when a bullet hits it. The first hit gathers every collider
/// within DamagRedius of the impact point. For each one whose root is tagged my_target and has a
/// Status component, it triggers DeathByBlast. It then destroys the body and this object, plays the
/// impact audio and runs the base hit handling.
/// </summary>
public class Hit_bodyDrum : AS_BulletHiter
{


	GameObject lvlHandler;
	GameObject fpsMain;
	
	public GameObject myBullet;


	public enum BulletCam{
		ONN, OFF
	}

	static public GameObject  bulletCamVictim;

	bool isBulletCamGenerated;

	public BulletCam type;
	NavMeshAgent agent;
	bool isHit;

	public   float DamagRedius;
	
	public GameObject body;



	void Start () {
	
		isHit = false;
	}

	
	public override void OnHit(RaycastHit hit, AS_Bullet bullet)
	{


		if (isHit == false) {

			// A collider of a target can appear several times if the target has several colliders.
			// DeathByBlast and the bullet destroy can then run more than once.
			Collider[] colliders = Physics.OverlapSphere(hit.point, DamagRedius);
			
			foreach (Collider collider in colliders) {

				// isHit only becomes true if the sphere finds at least one collider. Destroying
				// the object below is what stops later hits.
				isHit = true;
				
				if (collider.transform.root.tag == "my_target") {

					print(collider.transform.name);
					
					Destroy (bullet);
					
					
					if(collider.transform.gameObject.GetComponent<Status>())
					{
						
						collider.transform.gameObject.GetComponent<Status>().DeathByBlast();
						
						
					}
				}
				

			}

			Destroy (body);
			Destroy (this.gameObject);

			
			// Destroy is deferred to the end of the frame, so the audio and base call still run on
			// this object.
			AddAudio (hit.point);
			
			
			
			
			
			base.OnHit(hit, bullet);
			
			
			
		}
	}
}
