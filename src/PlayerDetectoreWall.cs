using UnityEngine;

public class PlayerDetectoreWall : MonoBehaviour {

    GameObject lvlHandler;

    public string scriptName;

	#region Building in Function
	// Use this for initialization
	void Start () {
        lvlHandler = GameObject.Find("LevelHandler");
	
	}
	
	
	// Update is called once per frame
	void Update () {
	
	}
	#endregion

    /// <summary>
    /// Removes the whole root object of anything whose root tag contains "Car" when it enters this
    /// trigger.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (other.transform.root.tag.Contains("Car"))
            Destroy(other.transform.root.gameObject);
        
    }




}
