/*
 * Applies an enemy's hit on the player and handles the enemy's death. ColliderOn works like
 * ZombieAttack's: a blood splat, the hit trigger, 10 off the health slider and the hit sound.
 * Update watches the DamageMe healthCounter. When it drops below 1, Update plays fallBack once and
 * destroys the enemy a second later. A player health below 1 disables the SetDes2 AI.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Characters.ThirdPerson;

public class ZombieAttack2 : MonoBehaviour {

    public Slider playerHealth;
    public DamageMe dm;
    Animation anim;
    public GameObject Player;
    AudioSource source;
    public AudioClip playerHitSound;
    bool deathStarted;
    // Use this for initialization
    void Start () {
        deathStarted = false;
        Player = GameObject.FindGameObjectWithTag("Player");
        playerHealth = GameObject.FindGameObjectWithTag("HealthSlider").GetComponent<Slider>();
        anim = GetComponent<Animation>();
        source = gameObject.AddComponent<AudioSource>();
        source.volume = 0.5f;
        Invoke("LoadHitSound", .5f);
    }

    void LoadHitSound()
    {
        playerHitSound = Resources.Load("hit") as AudioClip;
    }
    // Update is called once per frame
    void Update () {
        // deathStarted makes the death sequence start only once.
        if(dm.healthCounter < 1 && !deathStarted)
        {
            deathStarted = true;
            anim.Play("fallBack");
            anim["fallBack"].wrapMode = WrapMode.Once;
            anim["attack1"].speed = 1.9F;
            // End runs after 1 s of scaled time, giving the fallBack clip that long to play before
            // the object is removed.
            Invoke("End", 1);
        }

        if (playerHealth.value < 1)
        {
            GetComponent<SetDes2>().enabled = false;
        }
    }

    public void ColliderOn()
    {
        Instantiate(Resources.Load("BloodSplat") as GameObject, Player.transform.position+new Vector3(0,3,0), Quaternion.identity);
        Player.GetComponent<Animator>().SetTrigger("hit");
        playerHealth.value = playerHealth.value - 10;
        if (!source.isPlaying)
        {
            source.PlayOneShot(playerHitSound);
        }
    }

    public void ColliderOff()
    {
    }

    void End()
    {
        // Destroy takes effect at the end of the frame, so the animation calls after it still run
        // on the live object.
        Destroy(this.gameObject);
        anim.Play("fallBack");
        anim["fallBack"].wrapMode = WrapMode.Once;
    }
}
