using UnityEngine;

public class DeadCamera : MonoBehaviour {
	
	Transform trans;
	
	// Use this for initialization
	void Start () {
	
		trans = GameObject.FindGameObjectWithTag("Player").transform;

	}
	
	// Update is called once per frame
	void Update ()
	{
		// Moves at most 0.05 units per frame, so speed depends on frame rate.
		transform.position = Vector3.MoveTowards(transform.position, trans.position, 0.05f);
	}
}
