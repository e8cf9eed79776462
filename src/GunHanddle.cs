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

	// The view follows the active gun: zoomed while its scope is on, normal otherwise, as when
	// a pause turns the scopes off or a switch brings out another gun.
	void Update () {
		Gun gun = GetComponentInChildren<Gun>();
		Camera.main.fieldOfView = gun != null && gun.Zooming ? normalFieldOfView / zoom : normalFieldOfView;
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

	// Only the gun after the first active one stays active.
	public void SwitchGun () {
		for (int i = 0; i < guns.Length; i++) {
			if (guns[i].activeSelf) {
				for (int j = 0; j < guns.Length; j++) guns[j].SetActive(j == (i + 1) % guns.Length);
				return;
			}
		}
	}

	// Turns the active gun's scope on at 2x, or off.
	public void Zoom () {
		Gun gun = GetComponentInChildren<Gun>();
		gun.Zooming = !gun.Zooming;
		zoom = 2;
	}

	// Each step doubles the zoom: 4x, 8x, 16x.
	public void ZoomAdjust (int steps) {
		zoom *= Mathf.Pow(2, steps);
	}

	public void ZoomInitializer () {
		zoom = 2;
	}
}
