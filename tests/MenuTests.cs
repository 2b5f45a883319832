using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : SceneTest
{
	MainMenuScript menu;
	GameObject dialog, playButton;

	void StartMenu()
	{
		Engine.AddScene("StartMenu", () =>
		{
			menu = Make<MainMenuScript>("Menu");
			dialog = new GameObject("ExitDialog");
			playButton = new GameObject("Play");
			menu.exitDia = dialog;
			menu.hideAll = new[] { playButton };
			dialog.SetActive(false);
		});
		Engine.AddScene("Level1", () => { });
		Application.LoadLevel(0);
		Engine.Frame(0);
		Engine.Frame(0.1f);
	}

	[Fact]
	public void MainMenuExitsOnceAndPlaysLevelOne()
	{
		PlayerPrefs.SetInt("RateUs", 1);
		bool quit = false;
		Application.quitting = () => quit = true;
		StartMenu();
		Assert.Equal(0, PlayerPrefs.GetInt("RateUs"));

		menu.ButtonExit();
		Assert.True(dialog.activeSelf);
		Assert.False(playButton.activeSelf);
		playButton.SetActive(true);
		menu.ButtonExit();
		Assert.True(playButton.activeSelf);

		menu.ButtonNo();
		Assert.False(dialog.activeSelf);
		menu.ButtonExit();
		Assert.False(playButton.activeSelf);
		menu.ButtonYes();
		Assert.True(quit);

		menu.ButtonPlay();
		Engine.Frame(0.1f);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void WeaponShopChargesMoreThanThePriceOncePerWeapon()
	{
		Engine.AddScene("Shop", () => { });
		Engine.AddScene("LevelSelection", () => { });
		PlayerPrefs.SetInt("totalScore", 1000);
		PlayerPrefs.SetInt("weapons", 5);
		WeaponSelection shop = Make<WeaponSelection>("Shop");
		shop.cash = new GameObject("NotEnough");
		shop.cash1 = new GameObject("Selected");
		shop.scoreText = Make<Text>("Score");
		Engine.Frame(0.1f);
		Assert.Equal("1000", shop.scoreText.text);
		Assert.Equal(1, PlayerPrefs.GetInt("weapons"));
		Assert.Contains("InitializAds", Log.ToString());

		shop.b3();
		Assert.True(shop.cash.activeSelf);
		Assert.Equal(1000, PlayerPrefs.GetInt("totalScore"));
		shop.okBtn();
		Assert.False(shop.cash.activeSelf);

		shop.b2();
		Assert.Equal(400, PlayerPrefs.GetInt("totalScore"));
		Assert.Equal(2, PlayerPrefs.GetInt("weapons"));
		Assert.True(shop.cash1.activeSelf);
		shop.okBtn2();
		Assert.False(shop.cash1.activeSelf);
		Assert.Contains("Leadbolt", Log.ToString());

		PlayerPrefs.SetInt("totalScore", 700);
		shop.b1();
		shop.b2();
		Assert.Equal(700, PlayerPrefs.GetInt("totalScore"));
		Assert.Equal(2, PlayerPrefs.GetInt("weapons"));

		shop.Go();
		Engine.Frame(0.1f);
		Assert.Equal("LevelSelection", Application.loadedLevelName);
	}
}
