/*
 * Handles clicks or taps on a 2D collider named "Punch": a press plays a whoosh clip, clears
 * IHitEnemy.isBatHit, stores 1 under the "attacking" PlayerPrefs key and starts a cooldown, while
 * a release stores 0. Update counts the cooldown down each frame, then sends Android to the touch
 * path and every other platform to the mouse path.
 */
using UnityEngine;

public class PunchButtonScript : MonoBehaviour {



	public bool onMobile;
	public GameObject bat;

	RaycastHit2D hit;
	bool isTouchStart;
	AudioClip wooshClip;

	/// <summary>
	/// Cooldown in seconds; a press counts only while it is below 0.1, so with delayAfterHit at 0.5
	/// the next punch waits about 0.4 seconds.
	/// </summary>
	public float tdelay;
	public float delayAfterHit;

	// Use this for initialization
	void Start () {
		isTouchStart = false;
		tdelay = 0.0f;
		wooshClip = Resources.Load ("woosh") as AudioClip;


	}
	
	// Update is called once per frame
	void Update () {
		if (Application.platform == RuntimePlatform.Android) {
						tdelay -= Time.deltaTime;
						MobileTouchesController ();
				} else {
			tdelay -= Time.deltaTime;
						EditorInputController ();
				}
	}

	void EditorInputController()
	{
		// A zero direction makes the ray test only colliders at that point.
		hit = Physics2D.Raycast (Input.mousePosition, Vector2.zero);
		if(Input.GetMouseButtonDown(0) && tdelay < 0.1f && hit && hit.collider.name == "Punch")
		{
			GetComponent<AudioSource>().clip = wooshClip;
			GetComponent<AudioSource>().PlayOneShot(wooshClip);
			IHitEnemy.isBatHit = false;
			tdelay = delayAfterHit;
			PlayerPrefs.SetInt("attacking", 1);
		
		}

		if (Input.GetMouseButtonUp (0)) 
		{
			PlayerPrefs.SetInt("attacking", 0);
		}
	}
	
	void MobileTouchesController()
	{
		if (Input.touchCount > 0) 
		{
		foreach(Touch t in Input.touches)
			{
				hit = Physics2D.Raycast(t.position,Vector2.zero);
				if(t.phase == TouchPhase.Began)
				{
					if(hit && hit.collider.name == "Punch" && tdelay < 0.1f)
				 	{
						GetComponent<AudioSource>().clip = wooshClip;
						// Unlike the mouse path, the clip is skipped while the source is still
						// playing.
						if(!GetComponent<AudioSource>().isPlaying)
						{
							
							GetComponent<AudioSource>().PlayOneShot(wooshClip);
						}
							IHitEnemy.isBatHit = false;
							tdelay = delayAfterHit;
						PlayerPrefs.SetInt("attacking", 1);
						Debug.Log("touched");
				 	}
				}

				if(t.phase == TouchPhase.Ended)
				{
					// On touch end, the flag is cleared wherever the finger lifts, as the mouse
					// path does on release.
					PlayerPrefs.SetInt("attacking", 0);
				}

				// A cancelled touch also plays the clip when idle and clears the flag.
				if(t.phase == TouchPhase.Canceled)
				{
					GetComponent<AudioSource>().clip = wooshClip;
					if(!GetComponent<AudioSource>().isPlaying)
					{
						GetComponent<AudioSource>().PlayOneShot(wooshClip);
					}
					PlayerPrefs.SetInt("attacking", 0);
				}
			}
		}
	}
}
