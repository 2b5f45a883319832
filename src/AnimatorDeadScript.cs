using UnityEngine;

public class AnimatorDeadScript : MonoBehaviour {
	public Animator anim;
	// Use this for initialization
	void Awake () {
	anim = GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
	
		// Once the Animator's dead flag is set, stops both movement scripts every frame.
		if(anim.GetBool("dead"))
		{
			anim.SetBool("dead", true);
			GetComponent<SetDes2>().enabled = false;
			GetComponent<AIChecking>().enabled = false;
		}
	
	}
}
