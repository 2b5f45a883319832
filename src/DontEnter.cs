using UnityEngine;

public class DontEnter : MonoBehaviour {
	
	public GameObject Text;
	
	// Use this for initialization
	void Start ()
	{
		Text.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	void OnCollisionEnter(Collision other)
	{
		if(other.transform.tag== "Player")
		{
			CancelInvoke("TextHide");
			Text.SetActive(true);
		}
	}
	
	void OnCollisionExit(Collision other)
	{
		if(other.transform.tag == "Player")
		{
		// The message stays for one second after the player leaves contact.
		Invoke("TextHide", 1f);
		}
	}
	
	void TextHide()
	{
		Text.SetActive(false);
		
	}
}
