/*
 * Walks this character back and forth along the Targets waypoints with its CharacterController,
 * turning smoothly toward the current one. counter picks the waypoint and isComplete picks the
 * direction: it rises to the last index, then falls back to zero. The Animator is used only
 * outside level 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class AIChecking : MonoBehaviour {

	public GameObject[] Targets;
	
	public float moveSpeed;
	public float gravity = 20.0f;
	private Vector3 moveDirection = Vector3.zero;
	
	public GameObject pathsGiven;

	public bool isComplete;

	/// <summary>
	/// Index into Targets of the waypoint being approached. Update reads Targets[counter] every
	/// frame, so Targets must hold at least one element.
	/// </summary>
	int counter;

	bool isRaceOn = false;

	Animator anim;
	
	public bool isLapFinished;
	
	void Awake () 
	{
		if(Application.loadedLevel!=0)
		{
		anim = GetComponent<Animator>();
		}
	}
	void Start () 
	{
		isRaceOn = true ;
		counter = 0 ; 
		isLapFinished = false;
	}
	void Update () 
	{	
		MoveTowardsTarget(Targets[counter]);
		
	}
	void MoveTowardsTarget (GameObject target) 
	{
		
		
		CharacterController controller = GetComponent<CharacterController>();
		Vector3 targetDir = target.transform.position - transform.position;
		transform.rotation= Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(targetDir), Time.deltaTime*5);
		// Squared distance, so the 0.1 threshold below means within about 0.32 units.
		float distance = targetDir.sqrMagnitude;
		Vector3 velocity = targetDir.normalized * moveSpeed;
		velocity.y -= gravity * Time.deltaTime;
		controller.Move(velocity * Time.deltaTime);
		
		if(Application.loadedLevel!=0)
		{
		anim.SetFloat("speed", 2.0f);
		}
	
		// With three targets, counter goes 0, 1, 2, sets isComplete at 2, then goes 1, 0, clears
		// it at 0, and starts forward again.
		if(distance < 0.1f && !isComplete)
		{
			
			if(counter == Targets.Length - 1)
			{
			isComplete = true;
			}
			else
			{
			counter ++;
			}
			
		}
		
		else if(distance < 0.1f && isComplete)
		{
			counter --;
			
			if(counter == 0)
			{
			isComplete = false;
			}
		}
	}
	void OnTriggerEnter(Collider col)
	{
		
	}
}
