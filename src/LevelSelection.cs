using UnityEngine;
using UnityEngine.UI;

public class LevelSelection : MonoBehaviour {

	public Sprite newImage;
	public int totalLevels;
	public AudioClip clicked;
	public Button[] levelButton;
	private int openModes;
	private int unlockedLevels;
	public GameObject loading;
	// Use this for initialization
	void Start () {
        Debug.Log(unlockedLevels);
	}
	
	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// level is a scene build index passed from the button; the loading panel is shown before the load
	/// starts.
	/// </summary>
	public void OpenLevel(int level)
	{

		loading.SetActive (true);
		Application.LoadLevel (level);
	}

}
