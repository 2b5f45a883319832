/*
 * Companion that follows the Player-tagged object with a NavMeshAgent. Between minRange and
 * maxRange it plays run and moves toward the player. Within minRange it stops and plays idle1.
 */
using UnityEngine;
using UnityEngine.UI;

public class TakeFriendOff : MonoBehaviour
{

    NavMeshAgent nav;
    Animation anim;
    Transform player;
    public bool followPlayer;
    public float maxRange;
    public float minRange;
    public float hitOffset;
    bool myCheck;

    public bool check;

    void Start()
    {

        check = false;
        myCheck = false;

        anim = GetComponent<Animation>();
        nav = GetComponent<NavMeshAgent>();
    }

    void Update()
    {
        player = GameObject.FindGameObjectWithTag("Player").transform;
        // Outside maxRange neither branch runs, so the agent keeps its last destination and
        // whatever animation was playing.
        if (Vector3.Distance(transform.position, player.position) < maxRange && Vector3.Distance(transform.position, player.position) > minRange)
        {
            anim.Play("run");
            
            followPlayer = true;
            nav.Resume();
            nav.SetDestination(player.position);
            
        }
        if (Vector3.Distance(transform.position, player.position) <= minRange)
        {
            nav.Stop();
        
            followPlayer = false;
            anim.Play("idle1");
        }

        if (followPlayer) { 
        }
    }


}
