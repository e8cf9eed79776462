// Stand-in for the bullet kit (AS_Bullet, AS_BulletHiter), outside code that is not here: a bullet
// casts its ray, calls OnHit on the AS_BulletHiter scripts of the body it hits, and is gone.
using UnityEngine;

public class AS_Bullet : MonoBehaviour {

	void Start () {
		RaycastHit hit;
		if (Physics.Raycast(new Ray(transform.position, transform.forward), out hit))
			foreach (AS_BulletHiter hiter in hit.collider.GetComponents<AS_BulletHiter>())
				hiter.OnHit(hit, this);
		Destroy(gameObject);
	}
}

public class AS_BulletHiter : MonoBehaviour {
	public AudioClip impactSound;

	public virtual void OnHit (RaycastHit hit, AS_Bullet bullet) { }

	// Plays the impact clip, where there is one, at that point.
	public void AddAudio (Vector3 point) {
		if (impactSound) AudioSource.PlayClipAtPoint(impactSound, point);
	}
}
