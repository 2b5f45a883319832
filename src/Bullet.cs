using UnityEngine;

public class Bullet : MonoBehaviour {

    // Use this for initialization
    float startTime  ; 
	void Start () 
    {
        startTime = Time.realtimeSinceStartup ; 
	}
	
	// Update is called once per frame
	void Update () 
    {

        // Lifetime uses real time, so it ignores timeScale, while the 0.8 units per second travel
        // does not.
        if (Time.realtimeSinceStartup - startTime < 2) 
        {
            transform.Translate(
                Vector3.forward * 0.8f * Time.deltaTime) ; 
 
        }
        else 
        {
            Destroy(gameObject) ; 
        }

	}

}
