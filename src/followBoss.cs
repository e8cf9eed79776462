/*
 * Moves this object straight toward target each frame and turns it gradually to face it, halting
 * once within minimumDistance.
 */
using UnityEngine;

public class followBoss : MonoBehaviour {
    public GameObject target;
    int currentIndex = 0;

    public float moveSpeed;
    public float minimumDistance = 2f;

	void Start () {
	
	}
	// Update is called once per frame
	void Update () {
        // Moves with the speed set on the previous frame, so stopping lags one frame and the
        // inspector moveSpeed only applies on the first frame.
        MoveTowardWaypoint();
        
        if (Vector3.Distance(target.transform.position, transform.position) < minimumDistance){
            moveSpeed = 0f;
        }
        else
        {
            moveSpeed = 7f;
        }
	}
    void MoveTowardWaypoint(){
        Vector3 targetPoint = target.transform.position - transform.position;
        Vector3 move = targetPoint.normalized * moveSpeed * Time.deltaTime;
        transform.position +=  move;
        transform.rotation = Quaternion.Slerp(transform.rotation,Quaternion.LookRotation(targetPoint),0.5f*Time.deltaTime);
    }
    
}
