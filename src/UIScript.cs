/*
 * Runs one level's flow and HUD. Start hides the pre-play objects, freezes time and shows the
 * objective panel. BtnOk then starts time at 1.2. Update counts gametime down and displays it with
 * the saved totalScore. It ends the level with Dia_Failed on timeout or on a health slider under
 * 1, and with Dia_Success when no Enemy-tagged objects remain. The static flags isGameStart,
 * isGameOver and isGamePuased gate the dialogs, so only the first end dialog opens. The buttons
 * then pause, resume, restart, advance or leave, showing ads along the way.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Advertisements;


public class UIScript : MonoBehaviour
{
    public GameObject[] hideBeforePlay;
    public GameObject joystick;
    public GameObject deadCamera;
    public Slider slider;
    public GameObject sliderobj;
    public GameObject[] enemies;
    public int citizenCount;
    public Text citizenKillText;
    int score;
    int shownSeconds;
    public Text timeText;
    public Text ScoreText;
    public Text mainTimeText;
    public Text timeText2;
    public GameObject objective;
    bool scoreCheck;
    public GameObject dia_pause;
    public GameObject dia_success;
    public GameObject dia_failed;
    public GameObject loading;
    public GameObject timebar;
    public GameObject btn_pause;
    public GameObject[] hideAll;
    public float gametime = 20;
    public static bool isGameStart;
    public static bool isGameOver;
    public static bool isGamePuased;
    public bool checktotalscore;
    public int xTruck;
    public GameObject[] activeVehicle;


    // Use this for initialization
    void Start()
    {
        AdsTest._HideAdMobBanner(true);
        joystick = GameObject.Find("New joystick");
        foreach (GameObject go in hideBeforePlay)
        {
            go.SetActive(false);
        }
        Time.timeScale = 0; // At start of game Time should be 0
        deadCamera.SetActive(false);
        scoreCheck = false;
        sliderobj = GameObject.FindGameObjectWithTag("HealthSlider");
        slider = GameObject.FindGameObjectWithTag("HealthSlider").GetComponent<Slider>();
        isGamePuased = false;
        isGameOver = false;
        isGameStart = true;
        objective.SetActive(true);
        checktotalscore = false;
    }

    // Update is called once per frame
    void Update()
    {
        // The Invoke is queued again on every frame that health is below 1. deadPlayer first fires
        // 3 s of scaled time after the first such frame, and once isGameOver is set, later calls
        // to Dia_Failed do nothing.
        if (slider.value < 1)
        {
            Invoke("deadPlayer", 3);
        }


        // An empty result means every enemy is gone. That adds 200 to totalScore once, guarded by
        // scoreCheck, and calls Dia_Success 3 s later.
        enemies = GameObject.FindGameObjectsWithTag("Enemy");
        if (enemies.Length == 0)
        {
            joystick.SetActive(false);
            deadCamera.SetActive(true);
            if (!scoreCheck)
            {
                PlayerPrefs.SetInt("totalScore", PlayerPrefs.GetInt("totalScore") + 200);
                Invoke("Dia_Success", 3);
                scoreCheck = true;
            }

        }

        if (enemies.Length == 0)
        {
            joystick.SetActive(false);
            deadCamera.SetActive(true);
            if (!scoreCheck)
            {

                PlayerPrefs.SetInt("totalScore", PlayerPrefs.GetInt("totalScore") + 200);
                Invoke("Dia_Success", 3);
                scoreCheck = true;
            }

        }
        mainTimeText.text = shownSeconds.ToString();
        timeText.text = shownSeconds.ToString();
        ScoreText.text = PlayerPrefs.GetInt("totalScore").ToString();
        timeText2.text = shownSeconds.ToString();
        // shownSeconds is the whole-second countdown shown to the player, e.g. 19.7 s displays as 19;
        // the text above shows the value from the previous frame.
        shownSeconds = (int)gametime;

        
        // isGameStart is already true from Start, but Time.deltaTime is 0 while timeScale is 0, so
        // gametime does not fall until BtnOk resumes time.
        if (!isGamePuased && !isGameOver && isGameStart)
        {

            
            // Failure needs gametime below 0. With 20 s, the displayed value reaches 0 during the
            // last second, and the level fails on the first frame after the count passes zero.
            if (gametime >= 0)
            {
                gametime = gametime - Time.deltaTime;
            }
            else
            {
                Debug.Log(Time.timeScale);
                Dia_Failed(); // Time Failed
            }

        }

    }
    //Level success
    public void Dia_Success()
    {


        // Application.loadedLevel is the current build index, so winning scene 3 saves
        // unlockedLevels as 3 if it was lower. This step runs even when the game is already over.
        if (PlayerPrefs.GetInt("unlockedLevels") < Application.loadedLevel)
        {
            PlayerPrefs.SetInt("unlockedLevels", Application.loadedLevel);
          
        }

        if (!isGamePuased && !isGameOver && isGameStart)
        {
            Time.timeScale = 0;
            dia_success.SetActive(true);
            AdsTest._HideAdMobBanner(false);
            AdsTest._ShowAdmobIntertitial();
            isGameOver = true;
            DeactiveActiveAll(false);
            // A won level adds 500 to totalScore.
            score = 500;
            // A level cleared of enemies therefore adds 700 in all: 200 from Update plus these
            // 500.
            PlayerPrefs.SetInt("totalScore", PlayerPrefs.GetInt("totalScore") + score);


        }
    }

    public void Dia_Failed()
    {


        if (!isGamePuased && !isGameOver && isGameStart)
        {
            Time.timeScale = 0;
            AdsTest._ShowAdmobIntertitial();
            AdsTest._HideAdMobBanner(false);
            isGameOver = true;
            dia_failed.SetActive(true);
            DeactiveActiveAll(false);

        }
    }
    // When pause it should open resume screen
    public void Dia_Paused()
    {
        AdsTest._HideAdMobBanner(false);
        if (!isGamePuased && !isGameOver && isGameStart)
        {
            isGamePuased = true;
            Time.timeScale = 0;
            dia_pause.SetActive(true);
            DeactiveActiveAll(false);

        }
    }

    public void Btn_MainMenu()
    {
        loading.SetActive(true);
        Application.LoadLevel(0);
    }

    // pause button
    public void Btn_Paused()
    {
        Dia_Paused();
    }

    public void Btn_Restart()
    {
        // LevelF alternates restarts between two kinds of ad. A value of 0, or a missing key,
        // shows the AdMob interstitial and stores 1. A value of 1 starts the Unity ad and stores
        // 0.
        if (PlayerPrefs.GetInt("LevelF") == 0)
        {
            AdsTest._ShowAdmobIntertitial();
            PlayerPrefs.SetInt("LevelF", 1);
        }
        else
        {

            StartCoroutine(ShowUnityAdWhenReady());
            PlayerPrefs.SetInt("LevelF", 0);
        }

        // timeScale is global and persists across scene loads, so it is set back to 1 before
        // reloading.
        Time.timeScale = 1;
        loading.SetActive(true);
        Application.LoadLevel(Application.loadedLevel);
    }

    public void Btn_Resume()
    {
        isGamePuased = false;
        Time.timeScale = 1;
        dia_pause.SetActive(false);
        DeactiveActiveAll(true);
    }

    public void Btn_Next()
    {
        loading.SetActive(true);
        Time.timeScale = 1;
        Application.LoadLevel(Application.loadedLevel + 1);
    }


    /// <summary>
    /// Shows or hides every hideAll object together. The dialogs pass false, while Btn_Resume and
    /// BtnOk pass true.
    /// </summary>
    void DeactiveActiveAll(bool active)
    {
        foreach (GameObject go in hideAll)
        {
            go.SetActive(active);
        }
    }

    public void BtnOk()
    {
        // Play runs at 1.2 times normal speed here, while Btn_Resume, Btn_Restart and Btn_Next set
        // 1.
        Time.timeScale = 1.2F;
        objective.SetActive(false);
        isGameStart = true;
        DeactiveActiveAll(true);
    }

    public void BtnLevels()
    {
        loading.SetActive(true);
        Application.LoadLevel(0);
    }




    void deadPlayer() {
        Dia_Failed();

    }
    /// <summary>
    /// Polls every 0.5 s of scaled time until an ad is ready, then shows it.
    /// </summary>
    private IEnumerator ShowUnityAdWhenReady()
    {
        while (!Advertisement.IsReady())

            yield return new WaitForSeconds(0.5f);

        Advertisement.Show();
    }

}
