/*
 * Weapon shop that shows the saved totalScore and stores the chosen weapon number under the
 * weapons key. Weapon 1 is free. Weapons 2 to 8 each need totalScore above a fixed price, and the
 * price is deducted only while that weapon's static flag is unset. A successful pick shows the
 * cash1 panel, and too little score shows the cash panel instead. okBtn and okBtn2 show an
 * interstitial and close those panels.
 */
using UnityEngine;
using UnityEngine.UI;

public class WeaponSelection : MonoBehaviour {
    public GameObject cash;
    public GameObject cash1;
    /// <summary>
    /// w2 to w8 mark weapons already paid for in this run. Being static, they survive scene loads,
    /// but they are not saved to PlayerPrefs, so after a restart the price is deducted again.
    /// </summary>
    static bool w1, w2, w3, w4, w5, w6, w7, w8;
    public Text scoreText;

    void Awake()
    {
        // Runs in Awake, so ads are set up before any Start in the scene.
        AdsTest.InitializAds();
    }

    // Use this for initialization
    void Start () {
	// Every visit resets the chosen weapon to 1, the free default that b1 also picks.
	PlayerPrefs.SetInt("weapons",1);
        cash.SetActive(false);
        cash1.SetActive(false);
    }
	
	// Update is called once per frame
	void Update () {
        scoreText.text = PlayerPrefs.GetInt("totalScore").ToString();
	}


    public void b1()
    {
        PlayerPrefs.SetInt("weapons", 1);
        cash1.SetActive(true);
    }

    public void b2()
    {
        // The test is strictly greater, so exactly 600 is refused. Even after paying, reselecting
        // weapon 2 still needs more than 600 in totalScore.
        if (PlayerPrefs.GetInt("totalScore") > 600)
        {
            // Example: with totalScore 1000 and w2 unset, 600 is taken, leaving 400. A second
            // press then fails the 600 test and shows cash instead of reselecting.
            if (!w2)
            {
                w2 = true;
                PlayerPrefs.SetInt("totalScore", PlayerPrefs.GetInt("totalScore") - 600);
            }
            
            PlayerPrefs.SetInt("weapons", 2);
            cash1.SetActive(true);
        }
        else
        {
            cash.SetActive(true);
        }
    }
    public void b3()
    {
        if (PlayerPrefs.GetInt("totalScore") > 1000)
        {
            if (!w3)
            {
                w3 = true;
                PlayerPrefs.SetInt("totalScore", PlayerPrefs.GetInt("totalScore") - 1000);
            }
            cash1.SetActive(true);
            PlayerPrefs.SetInt("weapons", 3);
        }
        else
        {
            cash.SetActive(true);
        }
    }

    public void b4()
    {
        if (PlayerPrefs.GetInt("totalScore") > 2000)
        {
            if (!w4)
            {
                w4 = true;
                PlayerPrefs.SetInt("totalScore", PlayerPrefs.GetInt("totalScore") - 2000);
            }
            cash1.SetActive(true);
            PlayerPrefs.SetInt("weapons", 4);
        }
        else
        {
            cash.SetActive(true);
        }
    }

   public void b5()
    {
        if (PlayerPrefs.GetInt("totalScore") > 2500)
        {
            if (!w5)
            {
                w5 = true;
                PlayerPrefs.SetInt("totalScore", PlayerPrefs.GetInt("totalScore") - 2500);
            }

            PlayerPrefs.SetInt("weapons", 5);
            cash1.SetActive(true);
        }
        else
        {
            cash.SetActive(true);
        }
    }

    public void b6()
    {
        if (PlayerPrefs.GetInt("totalScore") > 3200)
        {

            if (!w6)
            {
                w6 = true;
                PlayerPrefs.SetInt("totalScore", PlayerPrefs.GetInt("totalScore") - 3200);
            }
            PlayerPrefs.SetInt("weapons", 6);
            cash1.SetActive(true);
        }
        else
        {
            cash.SetActive(true);
        }
    }


    public void b7()
    {
        if (PlayerPrefs.GetInt("totalScore") > 4000)
        {
            if (!w7)
            {
                w7 = true;
                PlayerPrefs.SetInt("totalScore", PlayerPrefs.GetInt("totalScore") - 4000);
            }
            cash1.SetActive(true);
            PlayerPrefs.SetInt("weapons", 7);
        }
        else
        {
            cash.SetActive(true);
        }
    }


    public void b8()
    {
        if (PlayerPrefs.GetInt("totalScore") > 5000)
        {
            if (!w8)
            {
                w8 = true;
                PlayerPrefs.SetInt("totalScore", PlayerPrefs.GetInt("totalScore") - 5000);
            }
            PlayerPrefs.SetInt("weapons", 8);
            cash1.SetActive(true);
        }
        else
        {
            cash.SetActive(true);
        }
    }

    public void Go()
    {
        Application.LoadLevel("LevelSelection");
    }

    public void okBtn()
    {
        AdsTest._ShowLeadboltIntertestial();
        cash.SetActive(false);
    }

    public void okBtn2()
    {
        AdsTest._ShowLeadboltIntertestial();
        cash1.SetActive(false);
    }

}
