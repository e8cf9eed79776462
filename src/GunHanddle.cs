using UnityEngine;

/// <summary>
/// On the player: fires, switches and zooms the active weapon among guns.
/// </summary>
public class GunHanddle : MonoBehaviour {

	public GameObject[] guns;

	float normalFieldOfView;
	float zoom = 2;

	void Start () {
		Gun.isFired = false;
		normalFieldOfView = Camera.main.fieldOfView;
	}

	// The bullet leaves the main camera along its view, so it hits what is under the crosshair.
	public void Shoot () {
		Gun.isFired = true;
		Transform cam = Camera.main.transform;
		GameObject bullet = new GameObject("Bullet");
		bullet.transform.position = cam.position;
		bullet.transform.rotation = cam.rotation;
		bullet.AddComponent<AS_Bullet>();
	}

	public void SwitchGun () {
		for (int i = 0; i < guns.Length; i++) {
			if (guns[i].activeSelf) {
				guns[i].SetActive(false);
				guns[(i + 1) % guns.Length].SetActive(true);
				return;
			}
		}
	}

	// Turns the active gun's scope on at 2x, or off.
	public void Zoom () {
		Gun gun = GetComponentInChildren<Gun>();
		gun.Zooming = !gun.Zooming;
		zoom = 2;
		Camera.main.fieldOfView = gun.Zooming ? normalFieldOfView / zoom : normalFieldOfView;
	}

	// Each step doubles the zoom: 4x, 8x, 16x.
	public void ZoomAdjust (int steps) {
		zoom *= Mathf.Pow(2, steps);
		Camera.main.fieldOfView = normalFieldOfView / zoom;
	}

	public void ZoomInitializer () {
		zoom = 2;
	}
}
