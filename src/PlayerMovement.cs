using UnityEngine;

/// <summary>
/// This script drives the character's animator from the on-screen joystick input.
/// </summary>
public class PlayerMovement : MonoBehaviour {
	/// <summary>
	/// This is the Joystick Direction you Assign the Scene Specific Prefabs
	/// </summary>
	public GameObject JoyStick;
	private EasyJoystick joystick;

		#region Raptor Varibles

		#region Public varibles
		private Animator			anim;				// Reference to the animator component.
		public bool attack = false;
	public float turnSmoothing = 15f;   // A smoothing value for turning the player.
	public float speedDampTime = 0.1f;  // The damping for the speed parameter
		#endregion

		#region Private varibles
		CharacterController cc;
		Vector3 forward;
		#endregion

		#endregion

	// Use this for initialization
	void Start () {
		//Getting the reference for the Components
		cc		= GetComponent <CharacterController> ();
		anim	= GetComponent <Animator> ();

				// JoyStick must be assigned and carry an EasyJoystick, or FixedUpdate throws on
				// every step.
				joystick = JoyStick.GetComponent<EasyJoystick>();
	}

	public void AttckButton()
	{
		attack = true;
		Invoke("AttackOff", 0.5f);
	}

	void AttackOff()
	{
		attack = false;
	}
	
	void FixedUpdate () {
		// Both axes are divided by 5, so either needs a joystick value above 0.5 to pass the 0.1
		// dead zone.
		float v = joystick.JoystickValue.y/5;
		float h = joystick.JoystickValue.x/5;

		Debug.Log (v + "Vertical");
		Debug.Log (h + "Horizontal");

		// This passes the attack field, which AttckButton sets for half a second.
		MovementManagement(v, h, attack);
	}

	/// <summary>
	/// This Function Mirrors the Object by setting its local Z scale negative,
	/// this is the side the Object is Facing.
	/// </summary>
	void Flip(){

	// Only the Z scale is replaced, with a fixed magnitude of 2.5; the X and Y scale are kept.
	transform.localScale = new Vector3(transform.localScale.x, transform.localScale.y, -2.5f);
	}

	void NotFlip()
	{
		transform.localScale = new Vector3(transform.localScale.x, transform.localScale.y, 2.5f);
	}

	void MovementManagement(float vertical, float horizontal, bool attack)
	{
		// Set the attack parameter with the values of the attack parameters
		anim.SetBool ("attack", attack);
		//If there is some axis input
		if (Mathf.Abs (vertical) > 0.1f || Mathf.Abs (horizontal) > 0.1f) {
			// .. set speed to 5.5 otherwise set it to zero
			Rotating (horizontal, vertical);
			// The speed is damped toward 5.5 while there is input, but the else branch sets 0 with
			// no damping, so stopping is immediate.
			anim.SetFloat ("speed", 5.5f, speedDampTime, Time.deltaTime);
		} else {
			anim.SetFloat ("speed", 0f);
		}
	}

	void Rotating(float horizontal, float vertical)
	{
		// Turn toward the stick's direction, easing from the current rotation.
		Quaternion targetRotation = Quaternion.LookRotation(new Vector3(horizontal, 0f, vertical));
		transform.rotation = Quaternion.Lerp(transform.rotation, targetRotation, turnSmoothing * Time.deltaTime);
	}
}
