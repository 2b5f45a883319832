using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: the host's part that Unity plays. Loads the menu, presses Play and the objective's OK
/// as their buttons would, then plays the level in frames of 1/30 s, clicking Punch while a zombie
/// stands within reach of the bat, until a dialog ends it.
/// </summary>
public static class Program
{
	const float frame = 1 / 30f;
	const float reach = 2;

	public static void Main()
	{
		Scenes.Register();
		Application.LoadLevel(0);
		Engine.Frame(frame);
		Engine.Frame(frame);
		GameObject.Find("Menu").GetComponent<MainMenuScript>().ButtonPlay();
		Engine.Frame(frame);
		Engine.Frame(frame);
		UIScript ui = GameObject.FindGameObjectWithTag("Canvas").GetComponent<UIScript>();
		Slider health = GameObject.FindGameObjectWithTag("HealthSlider").GetComponent<Slider>();
		Transform player = GameObject.FindGameObjectWithTag("Player").transform;
		GameObject bat = GameObject.Find("Bat");
		ui.BtnOk();

		Input.mousePosition = Scenes.punchButton;
		float nextPunch = 0;
		int second = -1;
		while (!ui.dia_success.activeSelf && !ui.dia_failed.activeSelf && Time.realtimeSinceStartup < 120)
		{
			GameObject zombie = Array.Find(GameObject.FindGameObjectsWithTag("Enemy"), z => Vector3.Distance(z.transform.position, player.position) < reach);
			bool punch = zombie != null && Time.time >= nextPunch;
			if (punch)
			{
				Input.buttonsDown.Add(0);
				nextPunch = Time.time + 0.6f;
			}
			else Input.buttonsUp.Add(0);
			Engine.Frame(frame);
			if (punch)
			{
				bat.SendMessage("OnTriggerEnter", zombie.GetComponent<CapsuleCollider>());
				Console.WriteLine("punch: " + zombie.name + " health " + zombie.GetComponent<DamageMe>().healthCounter);
			}
			if ((int)Time.time > second)
			{
				second = (int)Time.time;
				Console.WriteLine("time left " + (int)ui.gametime + " | health " + health.value + " | zombies " + GameObject.FindGameObjectsWithTag("Enemy").Length + " | total score " + PlayerPrefs.GetInt("totalScore"));
			}
		}
		Console.WriteLine((ui.dia_success.activeSelf ? "success dialog" : "failed dialog") + " | total score " + PlayerPrefs.GetInt("totalScore"));
	}
}
