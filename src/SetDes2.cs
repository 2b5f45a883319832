/*
 * Enemy AI that looks up the Player-tagged object every frame and acts by distance. Between
 * minRange and maxRange it plays shamble and chases with the NavMeshAgent. Within minRange it
 * stops, faces the player and attacks on a countdown. Delayed Invoke calls then clear check, and
 * switch the static EnemyHitPlayer.enemyAttack off and back on after each hit.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetDes2 : MonoBehaviour {

    NavMeshAgent nav;
    Animation anim;
    public Transform player;
    public bool followPlayer;
    public float maxRange;
    public float minRange;
    public float hitOffset;
    bool myCheck;

    public bool check;
    float attackTimer;
    Slider healthOfPlayer;
    public AnimationClip aniAttack;
    void Start()
    {
        healthOfPlayer = GameObject.FindGameObjectWithTag("HealthSlider").GetComponent<Slider>();
        attackTimer = 1.6f;
        anim = GetComponent<Animation>();
        anim.Play("idle");

        check = false;
        myCheck = false;
        nav = GetComponent<NavMeshAgent>();
    }

    void Update()
    {
        player = GameObject.FindGameObjectWithTag("Player").transform;

         // Both bounds are exclusive. At or beyond maxRange this block is skipped, but
         // followPlayer keeps its last value, so an enemy that has started chasing keeps updating
         // its destination below.
         if (Vector3.Distance(transform.position, player.position) < maxRange && Vector3.Distance(transform.position, player.position) > minRange)
        {
          
            anim.Play("shamble");
           
                followPlayer = true;
                nav.Resume();
                nav.SetDestination(player.position);
            

        }
        if (Vector3.Distance(transform.position, player.position) <= minRange)
        {
            transform.LookAt(new Vector3(player.position.x, transform.position.y, player.position.z));

            // attackTimer is a countdown in seconds between attack animations; it starts at 1.6 and resets
            // to 1.5, so the first swing comes slightly later than the rest.
            attackTimer = attackTimer - Time.deltaTime;
            if (attackTimer < 0.001f) {

                attackTimer = 1.5f;
                // The attack animation plays at half speed, and only while the player's health
                // slider is above zero.
                if ( healthOfPlayer.value > 0) 
                {
                    anim.Play("attack1");
                    anim["attack1"].speed = .5f;
                    
                }
              
                   // zombieAtack clears check 0.8 s later, which lets a new HitPlayer be scheduled
                   // even if the earlier delay has not finished.
                   Invoke("zombieAtack", .8f);
                   myCheck = false;

            }
            nav.Stop();
            followPlayer = false;
            // r is a random delay in seconds, from 0 to hitOffset, before HitPlayer runs. check
            // stays true until AttackFalse or zombieAtack clears it, so a hit is not queued every
            // frame.
            float r =  Random.Range(0f, hitOffset);
            
                if (!check)
                {
                    Invoke("HitPlayer", r);
                    check = true;
                }
            
        }
        if (followPlayer) {
           
            nav.SetDestination(player.position);

        }
    }
    
    /// <summary>
    /// Turns EnemyHitPlayer.enemyAttack off, then back on 0.5 s later through AttackFalse, which
    /// also re-arms check.
    /// </summary>
    void HitPlayer()
    {
        EnemyHitPlayer.enemyAttack = false;
        Invoke("AttackFalse", .5f);

    }

    void AttackFalse()
    {
        EnemyHitPlayer.enemyAttack = true;
        myCheck = true;
        check = false;
    }

    void zombieAtack() {
        check = false;
    }
}
