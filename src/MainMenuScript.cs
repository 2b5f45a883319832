/*
 * Main menu that loads scene 1 to play and confirms before quitting. Escape or the exit button
 * shows exitDia and hides hideAll, No reverses both, and Yes quits. isExitCalled keeps repeated
 * Escape presses from re-running the hide step.
 */
using UnityEngine;

public class MainMenuScript : MonoBehaviour
{
    public GameObject[] hideAll;
    public GameObject exitDia;
    bool isExitCalled;

    void Start()
    {
        isExitCalled = false;

        // A saved RateUs of 1 is reset to 0 on each menu load; other values are left as they are.
        if (PlayerPrefs.GetInt("RateUs") == 1)
        {
            PlayerPrefs.SetInt("RateUs", 0);
        }
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            ButtonExit();
        }
    }

    public void ButtonPlay()
    {
        Application.LoadLevel(1);
    }

    public void ButtonMore()
    {
    }

    public void ButtonYes()
    {
        Application.Quit();
    }

    public void ButtonNo()
    {
        isExitCalled = false;
        exitDia.SetActive(false);
        foreach (GameObject go in hideAll)
        {
            go.SetActive(true);
        }
    }

    public void ButtonExit()
    {
        if (!isExitCalled)
        {
            isExitCalled = true;
            exitDia.SetActive(true);
            foreach (GameObject go in hideAll)
            {
                go.SetActive(false);
            }

        }
    }
}
