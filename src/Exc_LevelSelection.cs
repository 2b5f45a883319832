/*
 * Runs a two-page level select screen. Start reads the saved unlockedLevels from PlayerPrefs, caps
 * it at totalLevels, and enables and reskins the buttons it covers. The button handlers then
 * either show the loading panel and load a scene, or swap which page is visible.
 */
using UnityEngine;
using UnityEngine.UI;

public class Exc_LevelSelection : MonoBehaviour {
    public GameObject Levelpage1;
    public GameObject Levelpage2;
    public int totalLevels;
    int unlockedLevels;
    public GameObject loading;
    public Sprite newImage;
    public Button[] levels;

	void Start () {
        PlayerPrefs.SetInt("Level", 1);
        if (PlayerPrefs.GetInt("unlockedLevels") <= totalLevels)
        {
            unlockedLevels = PlayerPrefs.GetInt("unlockedLevels");
        }
        else
        {
            unlockedLevels = totalLevels;
        }
        Debug.Log(unlockedLevels);
        for (int i = 0; i < levels.Length; i++)
        {
            // The test is inclusive, so unlockedLevels + 1 buttons open. A saved value of 2
            // enables indices 0, 1 and 2. A missing key reads as 0 and opens only the first
            // button.
            if (i <= unlockedLevels)
            {
                levels[i].GetComponent<Image>().sprite = newImage;
                levels[i].GetComponent<Button>().enabled = true;
            }
        }
    }
	
	// Update is called once per frame
	void Update () {
	
	}
    public void OpenLevel(int level)
    {
        loading.SetActive(true);
        // level is a scene build index, so each button's argument must match the scene order in
        // the build settings.
        Application.LoadLevel(level);
    }

    public void ButtonBack()
    {
        loading.SetActive(true);
        Application.LoadLevel("LevelSelection");
    }
    public void RightButton()
    {
        Levelpage2.SetActive(true);
        Levelpage1.SetActive(false);
    }

    public void LeftButton()
    {
        Levelpage1.SetActive(true);
        Levelpage2.SetActive(false);
    }
}
