using UnityEngine;

public class ArrowIndicator : MonoBehaviour {

	public float timerr=1;
	public Vector3 temp;
	bool isChange;

	// Use this for initialization
	void Start () {

		isChange = false;
		// Flips direction every timerr seconds, so the object bobs back and forth along temp.
		InvokeRepeating ("ChangeBool",timerr,timerr);

	
	}
	
	// Update is called once per frame
	void Update () {

		if (isChange == true){
		
			transform.position += temp*Time.deltaTime;
		
		}
		else{
		
			transform.position -= temp*Time.deltaTime;
		
		}

	
	}
	void ChangeBool(){
	
	
		isChange = !isChange;
	
	}

}
