/*
 * Builds the game's two scenes in code. StartMenu is registered first, so it is index 0, and
 * Level1 is index 1, which means Application.LoadLevel(0) builds the menu. Each builder runs when
 * the engine loads its level: it creates GameObjects and fills the scripts' public fields as a
 * scene file would. Level wires up the player, bat, punch button, UI canvas and two zombies.
 * Zombie gives each enemy its own health slider, damage, chase and attack scripts, plus an attack
 * clip with an event halfway through.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's scenes in build order, built in code as the editor's scenes would hold them.
/// </summary>
public static class Scenes
{
	/// <summary>Where the "Punch" button sits on the screen.</summary>
	public static readonly Vector3 punchButton = new Vector3(700, 80, 0);

	public static void Register()
	{
		Engine.AddScene("StartMenu", StartMenu);
		Engine.AddScene("Level1", Level);
	}

	/// <summary>
	/// Objects made here start inactive, so Find and FindGameObjectsWithTag skip them, and their
	/// scripts get no Awake until something shows them.
	/// </summary>
	static GameObject Hidden(string name)
	{
		GameObject go = new GameObject(name);
		go.SetActive(false);
		return go;
	}

	static void StartMenu()
	{
		MainMenuScript menu = new GameObject("Menu").AddComponent<MainMenuScript>();
		menu.exitDia = Hidden("ExitDialog");
		menu.hideAll = new[] { new GameObject("PlayButton"), new GameObject("ExitButton") };
	}

	static void Level()
	{
		new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>().transform.position = new Vector3(0, 6, -10);
		new GameObject("HealthSlider") { tag = "HealthSlider" }.AddComponent<Slider>().value = 100;
		new GameObject("New joystick").AddComponent<EasyJoystick>();

		GameObject player = new GameObject("Player") { tag = "Player" };
		player.AddComponent<Animator>();
		player.AddComponent<AudioSource>();
		PunchButtonScript punch = player.AddComponent<PunchButtonScript>();
		punch.delayAfterHit = 0.5f;
		punch.bat = new GameObject("Bat");
		punch.bat.AddComponent<IHitEnemy>().damage = 10;
		// The button is a 100 by 100 box centred on punchButton, so it spans x 650 to 750 and y 30
		// to 130. A Physics2D.Raycast at (700, 80) therefore lands on it.
		BoxCollider2D button = new GameObject("Punch").AddComponent<BoxCollider2D>();
		button.transform.position = punchButton;
		button.size = new Vector2(100, 100);

		UIScript ui = new GameObject("Canvas") { tag = "Canvas" }.AddComponent<UIScript>();
		ui.timeText = new GameObject("TimeText").AddComponent<Text>();
		ui.mainTimeText = new GameObject("MainTimeText").AddComponent<Text>();
		ui.timeText2 = new GameObject("TimeText2").AddComponent<Text>();
		ui.ScoreText = new GameObject("ScoreText").AddComponent<Text>();
		ui.objective = Hidden("Objective");
		ui.dia_pause = Hidden("PauseDialog");
		ui.dia_success = Hidden("SuccessDialog");
		ui.dia_failed = Hidden("FailedDialog");
		ui.loading = Hidden("Loading");
		ui.deadCamera = new GameObject("DeadCamera");
		ui.deadCamera.AddComponent<DeadCamera>();
		ui.hideAll = new[] { new GameObject("PauseButton"), button.gameObject };

		// This is null unless a BloodSplat.prefab file sits in the Resources folder, and then the
		// next line fails. The loaded asset is outside the scene, so its BloodRemove only runs on
		// copies made by Instantiate.
		GameObject blood = Resources.Load("BloodSplat") as GameObject;
		blood.AddComponent<BloodRemove>();
		Zombie("Zombie1", new Vector3(0, 0, 6), blood);
		Zombie("Zombie2", new Vector3(4, 0, -5), blood);
	}

	static void Zombie(string name, Vector3 position, GameObject blood)
	{
		GameObject zombie = new GameObject(name) { tag = "Enemy" };
		zombie.transform.position = position;
		Slider health = new GameObject(name + "Health").AddComponent<Slider>();
		health.value = 100;
		DamageMe damage = zombie.AddComponent<DamageMe>();
		damage.animation = true;
		damage.mySlider = health;
		damage.slider = health.gameObject;
		damage.blood = blood;
		SetDes2 chase = zombie.AddComponent<SetDes2>();
		chase.maxRange = 20;
		chase.minRange = 1.5f;
		chase.hitOffset = 1;
		zombie.AddComponent<ZombieAttack2>().dm = damage;
		zombie.AddComponent<NavMeshAgent>();
		// The clip lasts 1 s, and WrapMode.Once stops it there instead of looping. The ColliderOn
		// event is sent once per play, on the frame when the state's time passes 0.5 s.
		AnimationClip attack = new AnimationClip { name = "attack1", length = 1 };
		attack.AddEvent(new AnimationEvent { time = 0.5f, functionName = "ColliderOn" });
		Animation animation = zombie.AddComponent<Animation>();
		animation.AddClip(attack, "attack1");
		animation["attack1"].wrapMode = WrapMode.Once;
		zombie.AddComponent<AudioSource>();
		zombie.AddComponent<CapsuleCollider>();
		zombie.AddComponent<CharacterController>();
	}
}
