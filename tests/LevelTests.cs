/*
 * Plays level 1 through UIScript to check the timer, score, success and failure dialogs, pause,
 * restart adverts, scene buttons, the key-and-door exit and the race finish line. Each test opens
 * the level with Open or PlayLevel and drives it by calling UIScript's button methods directly or
 * by sending trigger and collision messages. It then reads dialogs, Time.timeScale and
 * PlayerPrefs, where totalScore and unlockedLevels carry the results.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Characters.ThirdPerson;
using Xunit;

public class LevelTests : SceneTest
{
	static Slider Health { get { return GameObject.FindGameObjectWithTag("HealthSlider").GetComponent<Slider>(); } }

	[Fact]
	public void LevelCountsDownAndSucceedsWhenNoEnemyIsLeft()
	{
		PlayerPrefs.SetInt("totalScore", 100);
		Open(1);
		Engine.Frame(dt);
		UIScript ui = GameObject.FindGameObjectWithTag("Canvas").GetComponent<UIScript>();
		// Before OK the game is frozen at time scale 0, so running a second leaves gametime
		// unchanged.
		Assert.Equal(0, Time.timeScale);
		Assert.True(ui.objective.activeSelf);
		Assert.False(ui.deadCamera.activeSelf);
		float timeLeft = ui.gametime;
		Run(1);
		Assert.Equal(timeLeft, ui.gametime);

		ui.BtnOk();
		// OK starts play at time scale 1.2 and hides the objective.
		Assert.Equal(1.2f, Time.timeScale);
		Assert.False(ui.objective.activeSelf);
		Run(2);
		// Two seconds later both timer texts read 17, and the score shows the stored 100.
		Assert.Equal("17", ui.timeText.text);
		Assert.Equal("17", ui.mainTimeText.text);
		Assert.Equal("100", ui.ScoreText.text);

		// Destroying every enemy and running two frames ends the fight. The joystick is removed,
		// the dead camera shows, and 200 is added to totalScore (100 to 300).
		foreach (GameObject zombie in GameObject.FindGameObjectsWithTag("Enemy")) Object.Destroy(zombie);
		Engine.Frame(dt);
		Engine.Frame(dt);
		Assert.False(GameObject.Find("New joystick"));
		Assert.True(ui.deadCamera.activeSelf);
		Assert.Equal(300, PlayerPrefs.GetInt("totalScore"));
		// The success dialog appears between 2.3 and 2.6 s later. It adds 500 more (300 to 800),
		// unlocks level 1, freezes time and hides the first hideAll object.
		Run(2.3f);
		Assert.False(ui.dia_success.activeSelf);
		Run(0.3f);
		Assert.True(ui.dia_success.activeSelf);
		Assert.Equal(800, PlayerPrefs.GetInt("totalScore"));
		Assert.Equal(1, PlayerPrefs.GetInt("unlockedLevels"));
		Assert.Equal(0, Time.timeScale);
		Assert.False(ui.hideAll[0].activeSelf);
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void LevelFailsOnTimeOutOrThreeSecondsAfterDeath(bool timeOut)
	{
		UIScript ui = PlayLevel();
		// On timeout, gametime 0.5 runs out and failure shows within 2 s. On death, failure
		// appears only after 3 s, so at 2 s it is still hidden.
		if (timeOut) ui.gametime = 0.5f;
		else Health.value = 0;
		Run(2);
		Assert.Equal(timeOut, ui.dia_failed.activeSelf);
		Run(1);
		Assert.True(ui.dia_failed.activeSelf);
		Assert.False(ui.hideAll[0].activeSelf);
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void PauseHoldsOffSuccessAndFailureUntilResume()
	{
		UIScript ui = PlayLevel();
		// Pausing freezes time and hides hideAll[0]. Dia_Failed and Dia_Success called while
		// paused show nothing.
		ui.Btn_Paused();
		Assert.True(ui.dia_pause.activeSelf);
		Assert.False(ui.hideAll[0].activeSelf);
		Assert.Equal(0, Time.timeScale);
		ui.Dia_Failed();
		ui.Dia_Success();
		Assert.False(ui.dia_failed.activeSelf || ui.dia_success.activeSelf);

		// Resuming restores time scale 1 and hideAll[0], after which Dia_Success opens its dialog.
		ui.Btn_Resume();
		Assert.False(ui.dia_pause.activeSelf);
		Assert.True(ui.hideAll[0].activeSelf);
		Assert.Equal(1, Time.timeScale);
		ui.Dia_Success();
		Assert.True(ui.dia_success.activeSelf);
	}

	[Fact]
	public void RestartAlternatesItsAdsAndTheButtonsLoadTheirScenes()
	{
		UIScript ui = PlayLevel();
		// Registers a second playable scene so Btn_Next has scene index 2 to load.
		Engine.AddScene("Level2", () => { });
		// The first restart logs the AdMob interstitial and no Advertisement.Show, and sets time
		// scale to 1. The reload destroys the old UIScript, so it is fetched again before the
		// second restart.
		ui.Btn_Restart();
		Assert.Contains("_ShowAdmobIntertitial", Log.ToString());
		Assert.DoesNotContain("Advertisement.Show", Log.ToString());
		Assert.Equal(1, Time.timeScale);
		Engine.Frame(dt);
		Assert.True(ui == null);
		Assert.Equal(1, Application.loadedLevel);

		ui = GameObject.FindGameObjectWithTag("Canvas").GetComponent<UIScript>();
		ui.Btn_Restart();
		// The second restart logs Advertisement.Show, so the two kinds of ad alternate.
		Assert.Contains("Advertisement.Show", Log.ToString());
		Assert.Equal(0, PlayerPrefs.GetInt("LevelF"));
		Engine.Frame(dt);
		ui = GameObject.FindGameObjectWithTag("Canvas").GetComponent<UIScript>();
		ui.Btn_Next();
		Engine.Frame(dt);
		Assert.Equal(2, Application.loadedLevel);

		// From level 1, Btn_MainMenu and BtnLevels each load scene 0.
		Application.LoadLevel(1);
		Engine.Frame(dt);
		GameObject.FindGameObjectWithTag("Canvas").GetComponent<UIScript>().Btn_MainMenu();
		Engine.Frame(dt);
		Assert.Equal(0, Application.loadedLevel);
		Application.LoadLevel(1);
		Engine.Frame(dt);
		GameObject.FindGameObjectWithTag("Canvas").GetComponent<UIScript>().BtnLevels();
		Engine.Frame(dt);
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void KeyArmsTheDoorThatOpensToSuccess()
	{
		UIScript ui = PlayLevel();
		GameObject player = GameObject.FindGameObjectWithTag("Player");
		// The player gets a collider to pass in the trigger messages, and a ThirdPersonController
		// for the door to disable.
		Collider body = player.AddComponent<CapsuleCollider>();
		ThirdPersonController control = player.AddComponent<ThirdPersonController>();
		DoorOPen door = Make<DoorOPen>("DoorTrigger");
		door.doorText = new GameObject("DoorText");
		door.myDoor = new GameObject("Door");
		door.myDoor.AddComponent<Animator>().enabled = false;
		DoorKey key = Make<DoorKey>("Key");
		key.keyScript = door;
		Engine.Frame(dt);
		Assert.False(door.doorText.activeSelf);

		// Without the key, entering the trigger only shows doorText, and leaving hides it.
		door.gameObject.SendMessage("OnTriggerEnter", body);
		Assert.True(door.doorText.activeSelf);
		door.gameObject.SendMessage("OnTriggerExit", body);
		Assert.False(door.doorText.activeSelf);

		// The key is destroyed by the next frame and arms the door. Entering then disables the
		// controller, enables the door Animator, and success follows between 1.6 and 1.8 s later.
		key.gameObject.SendMessage("OnTriggerEnter", body);
		Engine.Frame(dt);
		Assert.True(key == null);
		door.gameObject.SendMessage("OnTriggerEnter", body);
		Assert.False(control.enabled);
		Assert.True(door.myDoor.GetComponent<Animator>().enabled);
		Run(1.6f);
		Assert.False(ui.dia_success.activeSelf);
		Run(0.2f);
		Assert.True(ui.dia_success.activeSelf);
	}

	[Theory]
	[InlineData(1, false, true)]
	[InlineData(2, false, false)]
	[InlineData(2, true, false)]
	public void PlayerWinsTheRaceWhenFewerThanWinDifficultyHorsesCrossedFirst(int horses, bool solid, bool wins)
	{
		UIScript ui = PlayLevel();
		Endline line = Make<Endline>("Finish");
		// With winDifficulty 2, one horse ahead means a win and two mean a loss. The result is the
		// same whether crossings arrive as triggers or as collisions.
		line.winDifficulty = 2;
		Engine.Frame(dt);
		string message = solid ? "OnCollisionEnter" : "OnTriggerEnter";
		for (int i = 0; i < horses; i++)
		{
			Collider horse = Make<BoxCollider>("Horse", "horse");
			line.gameObject.SendMessage(message, solid ? new Collision { collider = horse } : (object)horse);
		}
		Collider player = GameObject.FindGameObjectWithTag("Player").AddComponent<BoxCollider>();
		line.gameObject.SendMessage(message, solid ? new Collision { collider = player } : (object)player);
		Assert.Equal(wins, ui.dia_success.activeSelf);
		Assert.Equal(!wins, ui.dia_failed.activeSelf);
	}
}
