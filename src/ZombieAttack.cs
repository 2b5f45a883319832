/*
 * Applies an enemy's hit on the player. ColliderOn spawns the BloodSplat resource 3 units above
 * the Player, sets the Player animator's hit trigger and takes 10 from the health slider. It plays
 * the hit sound only if the source is idle. Once the slider drops below 1, Update disables this
 * object's SetDes2 chase AI.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Characters.ThirdPerson;

public class ZombieAttack : MonoBehaviour {

    public Slider playerHealth;
    public GameObject Player;
    AudioSource source;
    public AudioClip playerHitSound;


    // Use this for initialization
    void Start()
    {
        source = gameObject.AddComponent<AudioSource>();
        // playerHitSound keeps its Inspector value until LoadHitSound replaces it with the
        // Resources clip named hit, 0.5 s after start.
        Invoke("LoadHitSound", .5f);

        Player = GameObject.FindGameObjectWithTag("Player");
        playerHealth = GameObject.FindGameObjectWithTag("HealthSlider").GetComponent<Slider>();
        source.volume = 0.5f;
    }


    void LoadHitSound()
    {
        playerHitSound = Resources.Load("hit") as AudioClip;
    }

    // Update is called once per frame
    void Update()
    {
        if (playerHealth.value < 1)
        {
            GetComponent<SetDes2>().enabled = false;
        }
    }

    public void ColliderOn()
    {
        Instantiate(Resources.Load("BloodSplat") as GameObject, Player.transform.position+new Vector3(0,3,0), Quaternion.identity);
        Player.GetComponent<Animator>().SetTrigger("hit");
        playerHealth.value= playerHealth.value - 10;
        if (!source.isPlaying)
        {
            source.PlayOneShot(playerHitSound);
        }
        Debug.Log("on");
    }

    public void ColliderOff()
    {
        Debug.Log("off");
    }

}
