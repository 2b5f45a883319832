/*
 * While enabled, listens to EasyTouch touch starts. Touching a pickable object destroys it and
 * spawns a new enemy above the screen.
 */
using UnityEngine;

public class Monster : MonoBehaviour {

    #region MonoBehaviour CALLBACKS
    public GameObject enemy;
    /// <summary>
    /// Subscribe to events
    /// </summary>
    void OnEnable()
    {
        EasyTouch.On_TouchStart += On_TouchStart;
    }

    /// <summary>
    /// Unsubscribe to events
    /// </summary>
    void OnDisable()
    {
        EasyTouch.On_TouchStart -= On_TouchStart;
    }

   
    #endregion

    //======================================
    #region All Events
    //======================================
    /// <summary>
    /// On_TouchStart event ( EasyTouch script)
    /// </summary>
    void On_TouchStart(Gesture gesture)
    {
       
        // pickObject is null when the touch hit no pickable object, so empty touches do nothing.
        if (gesture.pickObject != null)
        {
			
				
			 	
		   Destroy(gesture.pickObject);
		
			CreateMonster();
        }

    }
    //====================================================
    void CreateMonster()
    {
        if (enemy != null)
        {
            // Picks a random x across the screen width at the top edge. The z value of twice the
            // near clip distance is depth from the camera, so the enemy appears just beyond the
            // near plane.
            Instantiate(enemy, Camera.main.ScreenToWorldPoint(new Vector3(Random.Range(0,Screen.width), Screen.height, Camera.main.nearClipPlane * 2)), Quaternion.identity);
        }
    }
    #endregion
}
