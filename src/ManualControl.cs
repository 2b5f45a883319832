using UnityEngine;
/// <summary>
/// Example class to test Joystick manual mode ( Joystick moved manually without touching the screen )
/// </summary>
public class ManualControl : MonoBehaviour 
{
	public	EasyJoystick	Joystick ;
	
	
	void Update ()
	{
		
		// Joystick move manually
		if(Application.platform == RuntimePlatform.WindowsPlayer)
		{
		if(Joystick != null )
		{
			Joystick.visible = false ;
			Joystick.On_Manual(new Vector2(Input.GetAxis("Horizontal"),Input.GetAxis("Vertical"))) ;
		}
		}
	}
}
