using UnityEngine;

public class GUIFirstDirect : MonoBehaviour {
	
	
	
	private EasyJoystick joystick;
	
	// Use this for initialization
	void Start () 
	{
		// Requires a scene object named exactly "New joystick" with an EasyJoystick.
		joystick = GameObject.Find ("New joystick").GetComponent<EasyJoystick>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		Debug.Log(joystick.JoystickValue.x/5);
		Debug.Log(joystick.JoystickValue.y/5);
		
	}
	
	void OnGUI()
	{
		
	}
}
