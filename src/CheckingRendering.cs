/*
 * Shows lifebar1 only while this object's position is inside the main camera's view, and hides it
 * otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class CheckingRendering : MonoBehaviour {
	
	public GameObject lifebar1;
	Renderer objectRenderer;
	
	// Use this for initialization
	void Start () {
	
		objectRenderer = gameObject.GetComponent<Renderer>();
	
	}
	
	// Update is called once per frame
	void Update () {
	
		Vector3 screenPoint =  Camera.main.WorldToViewportPoint( gameObject.transform.position);
		
		// Viewport x and y run from 0 to 1 across the screen. z > 0 means the point lies in front
		// of the camera.
		bool onScreen = screenPoint.z > 0 && screenPoint.x > 0 && screenPoint.x < 1 && screenPoint.y > 0 && screenPoint.y < 1; 
		
		if(onScreen== true)
		{
			if(lifebar1 != null)
			{
				lifebar1.SetActive(true);
			}
			
		}
		else 
		{
			if(lifebar1 != null)
			{
				lifebar1.SetActive(false);
			}			
		}
		
		
	}
}
