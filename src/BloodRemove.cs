using UnityEngine;

public class BloodRemove : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
		// Blood effect removes itself one second after spawning.
		Destroy(gameObject, 1f);
		
	}
	
	// Update is called once per frame
	void Update () {
		
		
		
	}
}
