/*
 * Rotates the assigned camera by dragging a touch, turning drag distance into accumulated pitch
 * and yaw angles.
 */
using UnityEngine; 

public class CameraRot : MonoBehaviour 
{
	
	
	public Camera cam;
	
	private Vector2 rotXY = Vector2.zero;
	public float inverted;
	public float smoothFactor  = 0.1f;
	private Touch myTouch ;
	
	// Use this for initialization
	void Start () 
	{
		myTouch = new Touch();
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		foreach (Touch t in Input.touches)
		{
			if(t.phase == TouchPhase.Began)
			{
				myTouch =t ;
			}
			else if(t.phase == TouchPhase.Moved)
			{
				
				// Offsets are measured from where the touch began, not from the last frame, so
				// holding a finger still away from its start keeps the camera turning.
				float dX = myTouch.position.x - t.position.x ;
				float dY = myTouch.position.y - t.position.y ;
				
				// Vertical drag changes pitch and horizontal drag changes yaw. inverted multiplies
				// both, so its sign sets the direction.
				rotXY.x -= dY * Time.deltaTime  * smoothFactor * inverted ;
				rotXY.y += dX * Time.deltaTime * smoothFactor * inverted;
				
				
				
				cam.transform.eulerAngles = new Vector3(rotXY.x,rotXY.y ,0f);
				
			}
			else if(t.phase == TouchPhase.Ended)
			{
				myTouch = new Touch();
				
			}
			
		}
	}
	
	
}
