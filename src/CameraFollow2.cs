using UnityEngine;

public class CameraFollow2 : MonoBehaviour 
{
	
	public Transform player;
	public Vector3 cameraOffset;
	
	void Start () 
	{	}
	
	void Update () 
	{
		//Set the position of the camera to always match with our Player. 
		transform.position = player.transform.position + cameraOffset;
	}
}
