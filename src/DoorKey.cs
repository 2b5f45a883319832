using UnityEngine;

public class DoorKey : MonoBehaviour {
	
	public DoorOPen keyScript;

	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == "Player")
		{
		// Picking up the key arms the linked door, then the key disappears.
		keyScript.doorOpenCheck= true;
		Destroy(gameObject);
		}
	}
}
