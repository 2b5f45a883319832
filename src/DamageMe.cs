/*
 * Tracks an enemy's health, which starts from the slider's value. It plays a hit reaction and
 * spawns blood on each damage call. When health drops below 1 it plays a cry, disables its
 * colliders, swaps in the death animator and destroys the object later.
 */
using UnityEngine;
using UnityEngine.UI;

public class DamageMe : MonoBehaviour {
	
	Animator anim;
	public bool hitted;
	public GameObject slider;
	public Slider mySlider;
	
	public GameObject blood;
	public bool animation;
	public float destroyTime;
	bool check;
	bool animCheck;
	bool level33;
	
	Animation animComp;
	
	public float healthCounter;
	
	public AudioClip clip;
	
	public RuntimeAnimatorController aniDeath;
	void Start ()
	{
		animComp = GetComponent<Animation>();
		level33 = false;
		anim = GetComponent<Animator>();
		check= false;
		animCheck = false ;
		healthCounter = mySlider.value;
		clip = Resources.Load("cry") as AudioClip;
		hitted= false;
	
	

	}
	
	// Update is called once per frame
	void Update () 
	{
		}
	
	public void DamageCalculate(int damageInt)
	{
		// After death health is negative, so later calls change nothing.
		if(healthCounter>=0)
		{	
		healthCounter -= damageInt ;
	
			// Animator reaction: hitbool goes false now, and attackTrue sets it back after 0.5
			// seconds. With animation set, the legacy clip is played instead.
			if(!animation)
			{
			anim.SetTrigger("hit");
			anim.SetBool("hitbool", false);
			Invoke("attackTrue", 0.5f);
			
			}
			else if(animation)
			{
			GetComponent<Animation>().Play("hit1");
			}
			
			
		
		Instantiate(blood, transform.position + new Vector3(0,3,0),  Quaternion.identity);
		
		// For example, with health 10 and damage 4 per hit, the third hit leaves -2 and triggers
		// death. The slider is lowered only on non-fatal hits.
		if(healthCounter <1)
		{
		
		GetComponent<AudioSource>().clip = clip;
		GetComponent<AudioSource>().PlayOneShot(clip);
		gameObject.tag = "Untagged";
		GetComponent<CapsuleCollider>().enabled = false;
		GetComponent<CharacterController>().enabled = false;
	
		if(!animation)
		{
		GetComponent<SetDes2>().enabled = false;
		}
		
		if(animComp)
		{
		gameObject.GetComponent<Animation>().Play("idle");
		}
		if(!animation)
		{
		anim.SetBool("dead" , true);
		}
		
		Invoke("AnimOff", .1f);
		animCheck=true;
		}
		else
		{
		mySlider.value -= damageInt;
		}
		
		}
		
	}
	
	/// <summary>
	/// Runs 0.1 seconds after death. It swaps in aniDeath and then schedules destroy after
	/// destroyTime.
	/// </summary>
	void AnimOff()
	{
	
	if(!animation)
	{
		anim.runtimeAnimatorController= aniDeath;
		Invoke("destroy", destroyTime);
		}
	}
	
	void destroy()
	{
	
		Destroy(gameObject);
	}
	
	void attackTrue ()
	{
	anim.SetBool("hitbool", true);
	}
	
	void EnD()
	{
	Destroy(gameObject);
	}	
}
