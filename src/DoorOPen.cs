/*
 * Acts as a door trigger: doorOpenCheck is set by DoorKey when the player picks up the key.
 * Entering with the key stops the player, animates the door and reports success through the Canvas
 * UIScript. Entering without the key shows a message, which is hidden again on exit.
 */
using UnityEngine;
using UnityStandardAssets.Characters.ThirdPerson;

public class DoorOPen : MonoBehaviour {
	
	public bool doorOpenCheck;
	UIScript script;
	public GameObject doorText;
	
	public GameObject myDoor;

	// Use this for initialization
	void Start () 
	{
		doorText.SetActive(false);
		script = GameObject.FindGameObjectWithTag("Canvas").GetComponent<UIScript>();
	}
	
	// Update is called once per frame
	void Update ()
	{
		Debug.Log(doorOpenCheck);
	}
	
	void OnTriggerEnter(Collider other)
	{
		if(other.tag == "Player")
		{
		// The flag is cleared first, so entering the trigger again does not rerun the opening
		// sequence.
		if(doorOpenCheck== true)
		{
			doorOpenCheck = false;
			other.GetComponent<ThirdPersonController>().enabled = false;
			myDoor.GetComponent<Animator>().enabled = true;
			// Waits 2.1 seconds so the door animation can play before Dia_Success runs.
			Invoke("WinGame",2.1f);
			
		}
		else if (doorOpenCheck== false)
		{
			doorText.SetActive(true);
		}
		}		
	}
	
	void OnTriggerExit(Collider other)
	{
		if(other.gameObject.tag == "Player")
		{
			doorText.SetActive(false);
		}
	}
	
	void WinGame()
	{
		script.Dia_Success();
	}
}
