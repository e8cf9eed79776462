using UnityEngine;

public class SplashHandler : MonoBehaviour {
	float splashTimer;
	// Use this for initialization
	void Start () {
		splashTimer = 2f;
	}
	
	// Update is called once per frame
	void Update () {
		splashTimer-=Time.deltaTime;
		// Two seconds of scaled frame time, then build index 1 loads.
		if(splashTimer<=0)
		{
            Application.LoadLevel(1);

		}
	}
}
