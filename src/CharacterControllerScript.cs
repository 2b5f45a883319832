/*
 * Caches the CharacterController, recomputes the world forward direction every frame, and logs the
 * name of each collider the controller hits.
 */
using UnityEngine;

public class CharacterControllerScript : MonoBehaviour {

	CharacterController cc;
	public float speed;  
	Vector3 forward; 

	
	void Start ()
	{
		cc=GetComponent<CharacterController>();
	}
	
	
	void Update () 
	{
		forward=transform.TransformDirection(Vector3.forward);
	}
	
	void OnControllerColliderHit(ControllerColliderHit hit) 
	{
		Debug.Log (hit.collider.name);
	}

}
