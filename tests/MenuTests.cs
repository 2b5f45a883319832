/*
 * Checks the menu-side scenes: the main menu's exit dialog and play button, the weapon shop, level
 * selection, back buttons and Utils screen scaling. Scenes are registered with Engine.AddScene and
 * components are built with Make. Results are read from PlayerPrefs, active flags and
 * Application.loadedLevel once a frame has run the queued load.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : SceneTest
{
	[Fact]
	public void MainMenuExitsOnceAndPlaysLevelOne()
	{
		// RateUs is reset to 0 when the menu starts.
		PlayerPrefs.SetInt("RateUs", 1);
		bool quit = false;
		Application.quitting = () => quit = true;
		Open(0);
		Engine.Frame(dt);
		MainMenuScript menu = GameObject.Find("Menu").GetComponent<MainMenuScript>();
		GameObject play = menu.hideAll[0];
		Assert.Equal(0, PlayerPrefs.GetInt("RateUs"));

		// Escape opens exitDia and hides the play button. Calling ButtonExit while the dialog is
		// open leaves a re-shown play button visible.
		Input.keysDown.Add(KeyCode.Escape);
		Engine.Frame(dt);
		Assert.True(menu.exitDia.activeSelf);
		Assert.False(play.activeSelf);
		play.SetActive(true);
		menu.ButtonExit();
		Assert.True(play.activeSelf);

		// Once ButtonNo closes the dialog, ButtonExit hides play again, and ButtonYes fires
		// Application.quitting.
		menu.ButtonNo();
		Assert.False(menu.exitDia.activeSelf);
		menu.ButtonExit();
		Assert.False(play.activeSelf);
		menu.ButtonYes();
		Assert.True(quit);

		menu.ButtonPlay();
		Engine.Frame(dt);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void WeaponShopChargesMoreThanThePriceOncePerWeapon()
	{
		Engine.AddScene("Shop", () => { });
		Engine.AddScene("LevelSelection", () => { });
		PlayerPrefs.SetInt("totalScore", 1000);
		// A stored weapons value of 5 is reset to 1 on start, and the ads are initialised.
		PlayerPrefs.SetInt("weapons", 5);
		WeaponSelection shop = Make<WeaponSelection>("Shop");
		shop.cash = new GameObject("NotEnough");
		shop.cash1 = new GameObject("Selected");
		shop.scoreText = Make<Text>("Score");
		Engine.Frame(dt);
		Assert.Equal("1000", shop.scoreText.text);
		Assert.Equal(1, PlayerPrefs.GetInt("weapons"));
		Assert.Contains("InitializAds", Log.ToString());

		shop.b3();
		Assert.True(shop.cash.activeSelf);
		// After this call the score is still 1000 and NotEnough shows, until okBtn hides it.
		Assert.Equal(1000, PlayerPrefs.GetInt("totalScore"));
		shop.okBtn();
		Assert.False(shop.cash.activeSelf);

		shop.b2();
		// Here the score falls from 1000 to 400, weapons becomes 2 and Selected shows. okBtn2
		// hides it and logs a Leadbolt interstitial.
		Assert.Equal(400, PlayerPrefs.GetInt("totalScore"));
		Assert.Equal(2, PlayerPrefs.GetInt("weapons"));
		Assert.True(shop.cash1.activeSelf);
		shop.okBtn2();
		Assert.False(shop.cash1.activeSelf);
		Assert.Contains("Leadbolt", Log.ToString());

		// With 700, switching back to weapon 1 and again to weapon 2 leaves the score at 700, so
		// the weapon already paid for is not charged again.
		PlayerPrefs.SetInt("totalScore", 700);
		shop.b1();
		Assert.Equal(1, PlayerPrefs.GetInt("weapons"));
		shop.b2();
		Assert.Equal(700, PlayerPrefs.GetInt("totalScore"));
		Assert.Equal(2, PlayerPrefs.GetInt("weapons"));

		shop.Go();
		Engine.Frame(dt);
		// Go leads to the LevelSelection scene.
		Assert.Equal("LevelSelection", Application.loadedLevelName);
	}

	[Theory]
	[InlineData(1, 2)]
	[InlineData(9, 4)]
	public void LevelSelectionOpensUnlockedLevelsUpToTheCap(int unlocked, int opened)
	{
		// An unlockedLevels of 1 opens 2 buttons, while 9 is capped at 4 with totalLevels 3. Open
		// buttons are enabled and given newImage.
		Engine.AddScene("StartMenu", () => { });
		Engine.AddScene("Level1", () => { });
		Engine.AddScene("LevelSelection", () => { });
		PlayerPrefs.SetInt("unlockedLevels", unlocked);
		Exc_LevelSelection selection = Make<Exc_LevelSelection>("Levels");
		selection.totalLevels = 3;
		selection.newImage = new Sprite();
		selection.Levelpage1 = new GameObject("Page1");
		selection.Levelpage2 = new GameObject("Page2");
		selection.loading = new GameObject("Loading");
		selection.loading.SetActive(false);
		selection.levels = new Button[5];
		for (int i = 0; i < 5; i++)
		{
			selection.levels[i] = Make<Button>("Level" + i);
			selection.levels[i].gameObject.AddComponent<Image>();
			selection.levels[i].enabled = false;
		}
		Engine.Frame(dt);
		for (int i = 0; i < 5; i++)
		{
			Assert.Equal(i < opened, selection.levels[i].enabled);
			Assert.Equal(i < opened, selection.levels[i].GetComponent<Image>().sprite == selection.newImage);
		}

		// The arrow buttons swap which page is active, and ButtonBack loads scene index 2.
		selection.RightButton();
		Assert.True(selection.Levelpage2.activeSelf && !selection.Levelpage1.activeSelf);
		selection.LeftButton();
		Assert.True(selection.Levelpage1.activeSelf && !selection.Levelpage2.activeSelf);
		selection.ButtonBack();
		Engine.Frame(dt);
		Assert.Equal(2, Application.loadedLevel);

		LevelSelection other = Make<LevelSelection>("Other");
		other.loading = new GameObject("Loading");
		// The other selection class loads the level by index.
		other.OpenLevel(1);
		Engine.Frame(dt);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void ExitButtonAndGuiButtonGoBackToTheMenu()
	{
		Engine.AddScene("StartMenu", () => { });
		Engine.AddScene("Level1", () => { });
		Application.LoadLevel(1);
		Engine.Frame(dt);
		Make<ExitButton>("Exit");
		// EasyButton raises On_ButtonUp with the name Back when the mouse is released inside its
		// rect. Releasing at (50, 50) then returns to StartMenu.
		Make<EasyButton>("Back").rect = new Rect(0, 0, 100, 100);
		Engine.Frame(dt);
		Input.mousePosition = new Vector3(50, 50, 0);
		Input.buttonsUp.Add(0);
		Engine.Frame(dt);
		Assert.Equal("StartMenu", Application.loadedLevelName);

		Application.LoadLevel(1);
		Engine.Frame(dt);
		Screen.width = 2048;
		Screen.height = 1536;
		Make<GuiLayer>("Gui");
		// Input.mousePosition counts y from the bottom, so this click is 1450 px from the top,
		// centred on a 2048 by 1536 screen. GuiLayer then loads StartMenu.
		Input.mousePosition = new Vector3(1024, 1536 - 1450, 0);
		Input.buttonsDown.Add(0);
		Engine.Frame(dt);
		Assert.Equal("StartMenu", Application.loadedLevelName);
	}

	[Fact]
	public void UtilsScale800By480ToTheScreen()
	{
		// The screen is twice 800 by 480, so getX(400) gives 800 and getY(240) gives 480.
		Screen.width = 1600;
		Screen.height = 960;
		Assert.Equal(800, Utils.getX(400), 3);
		Assert.Equal(480, Utils.getY(240), 3);
	}
}
