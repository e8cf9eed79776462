using UnityEngine;

/// <summary>
/// Shakes the object vertically in its local space with a decaying bounce. Each frame it moves by
/// ShakeY and then flips ShakeY's sign. The amplitude shrinks by ShakeYSpeed only on the frames
/// where ShakeY was negative.
/// </summary>
public class CameraShake : MonoBehaviour {

	public float ShakeY=2f;
	public float ShakeYSpeed = .9f;
	



	public void setShake (float someY){
		ShakeY = someY;
	}
	void Update () {
		

		// Starting at 2 with speed 0.9, the offsets are +2, -2, +1.8, -1.8, +1.62. The object
		// therefore returns to its start every second frame.
		Vector2 pos = new Vector2(0, ShakeY);

		if  (ShakeY<0f) {
		
			ShakeY *= ShakeYSpeed;
		
		}

		ShakeY = -ShakeY;

		transform.Translate(pos,Space.Self);


	
	}

}
