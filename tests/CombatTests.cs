/*
 * Drives the first level frame by frame to check zombie combat: a zombie chasing and striking the
 * player, punches landing through the bat's trigger, and enemy death for both Animation-based and
 * Animator-based enemies. It also checks that a touched object is replaced by a new monster. Most
 * tests start from OneZombie, which opens scene 1, leaves Zombie1 alone with a chosen chase range
 * and presses OK so play can begin. Later steps set the Input fields by hand, step with
 * Engine.Frame and Run, and then read back shared static flags, PlayerPrefs, sliders and animation
 * state.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CombatTests : SceneTest
{
	/// <summary>
	/// Found by tag on every read, so after a scene reload it returns the new scene's slider, not a
	/// stale one.
	/// </summary>
	static Slider Health { get { return GameObject.FindGameObjectWithTag("HealthSlider").GetComponent<Slider>(); } }
	static GameObject Player { get { return GameObject.FindGameObjectWithTag("Player"); } }

	/// <summary>The level past OK, with Zombie1 alone, 6 units in front of the player.</summary>
	static GameObject OneZombie(float maxRange = 20)
	{
		Open(1);
		// Removing Zombie2 leaves one enemy, so every hit and health change in the asserts comes
		// from the zombie being followed.
		Object.Destroy(GameObject.Find("Zombie2"));
		GameObject zombie = GameObject.Find("Zombie1");
		// The range is set before the first frame runs, so the chase starts with it. The default
		// of 20 covers the 6 units to the player, while 5 keeps the zombie out of range at the
		// start.
		zombie.GetComponent<SetDes2>().maxRange = maxRange;
		// One frame runs before OK so the scene's start-up code has run before the button is
		// pressed.
		Engine.Frame(dt);
		// LevelTests shows that time scale is 0 until BtnOk, so nothing would move without this
		// call.
		GameObject.FindGameObjectWithTag("Canvas").GetComponent<UIScript>().BtnOk();
		return zombie;
	}

	[Fact]
	public void ZombieChasesStopsAndStrikesThePlayer()
	{
		// With a range of 5 and the player 6 units away, the zombie stays idle and does not move
		// for half a second.
		GameObject zombie = OneZombie(5);
		SetDes2 chase = zombie.GetComponent<SetDes2>();
		Run(0.5f);
		Assert.True(zombie.GetComponent<Animation>().IsPlaying("idle"));
		Assert.Equal(6, zombie.transform.position.z);

		// Widening the range to 20 puts the player in reach. enemyAttack is cleared so the loop
		// below can only see it set by the zombie itself.
		chase.maxRange = 20;
		EnemyHitPlayer.enemyAttack = false;
		Run(0.3f);
		Assert.True(zombie.GetComponent<Animation>().IsPlaying("shamble"));
		Assert.True(zombie.transform.position.z < 6);
		Run(1.7f);
		// After two seconds of chasing, the zombie stops between 1.3 and 1.5 units from the
		// player, faces -z toward them, and has not yet dealt damage.
		Assert.InRange(zombie.transform.position.z, 1.3f, 1.5f);
		Assert.Equal(-1, zombie.transform.forward.z, 3);
		Assert.Equal(100, Health.value);

		bool on = false, off = false;
		// Runs at most 60 frames and stops at the first drop in health. on and off record that
		// enemyAttack was seen both set and clear, so the flag toggles rather than staying stuck.
		for (int i = 0; i < 60 && Health.value == 100; i++)
		{
			Engine.Frame(dt);
			on |= EnemyHitPlayer.enemyAttack;
			off |= !EnemyHitPlayer.enemyAttack;
		}
		Assert.True(on && off);
		Assert.True(zombie.GetComponent<Animation>().IsPlaying("attack1"));
		// One strike takes 10 of the 100 health and sets the player Animator's hit flag.
		Assert.Equal(90, Health.value);
		Assert.True(Player.GetComponent<Animator>().GetBool("hit"));
		GameObject blood = GameObject.Find("BloodSplat(Clone)");
		Assert.Equal(3, blood.transform.position.y);
		// source is not reachable through a public member, so the attack sound's AudioSource is
		// read through Field and GetValue.
		Assert.True(((AudioSource)Field(zombie.GetComponent<ZombieAttack2>(), "source").GetValue(zombie.GetComponent<ZombieAttack2>())).isPlaying);

		// At zero health the chase component is switched off within one frame.
		Health.value = 0;
		Engine.Frame(dt);
		Assert.False(chase.enabled);
	}

	[Fact]
	public void PunchHitsTheEnemyTheBatTouches()
	{
		GameObject zombie = OneZombie();
		GameObject bat = GameObject.Find("Bat");
		Collider body = zombie.GetComponent<CapsuleCollider>();
		// A mouse press on the punch button sets PlayerPrefs attacking to 1 and gives the player
		// the woosh clip.
		Input.mousePosition = Scenes.punchButton;
		Input.buttonsDown.Add(0);
		Engine.Frame(dt);
		Assert.Equal(1, PlayerPrefs.GetInt("attacking"));
		Assert.Equal("woosh", Player.GetComponent<AudioSource>().clip.name);
		// SendMessage calls the bat's OnTriggerEnter directly with the zombie's capsule in place
		// of a physics contact. The hit brings health from 100 to 90 and sets IHitEnemy.isBatHit.
		bat.SendMessage("OnTriggerEnter", body);
		Assert.Equal(90, zombie.GetComponent<DamageMe>().healthCounter);
		Assert.True(IHitEnemy.isBatHit);
	}

	[Fact]
	public void PunchWaitsItsDelayAndHitsOncePerPunchWhileAttacking()
	{
		GameObject zombie = OneZombie();
		DamageMe damage = zombie.GetComponent<DamageMe>();
		GameObject bat = GameObject.Find("Bat");
		Collider body = zombie.GetComponent<CapsuleCollider>();
		// Without a punch, the bat touching the body does no damage and health stays 100.
		bat.SendMessage("OnTriggerEnter", body);
		Assert.Equal(100, damage.healthCounter);

		Input.mousePosition = Scenes.punchButton;
		Input.buttonsDown.Add(0);
		Engine.Frame(dt);
		// Two contacts during one punch cost 10 in total, not 20, so damage is counted once per
		// punch.
		bat.SendMessage("OnTriggerEnter", body);
		bat.SendMessage("OnTriggerEnter", body);
		Assert.Equal(90, damage.healthCounter);
		Input.buttonsUp.Add(0);
		Engine.Frame(dt);
		Assert.Equal(0, PlayerPrefs.GetInt("attacking"));

		// A press straight after the release is ignored: attacking stays 0 while the punch delay
		// runs.
		Input.buttonsDown.Add(0);
		Engine.Frame(dt);
		Assert.Equal(0, PlayerPrefs.GetInt("attacking"));
		Run(0.4f);
		// After 0.4 s the press is at the screen origin, off the button, so attacking still stays
		// 0.
		Input.mousePosition = Vector3.zero;
		Input.buttonsDown.Add(0);
		Engine.Frame(dt);
		Assert.Equal(0, PlayerPrefs.GetInt("attacking"));

		// On Android the punch follows touches rather than the mouse. A Began touch on the button
		// sets attacking, the next contact brings health to 80, and Ended clears the flag.
		Application.platform = RuntimePlatform.Android;
		Input.touches = new[] { new Touch { position = Scenes.punchButton, phase = TouchPhase.Began } };
		Engine.Frame(dt);
		Assert.Equal(1, PlayerPrefs.GetInt("attacking"));
		bat.SendMessage("OnTriggerEnter", body);
		Assert.Equal(80, damage.healthCounter);
		Input.touches = new[] { new Touch { position = Scenes.punchButton, phase = TouchPhase.Ended } };
		Engine.Frame(dt);
		Assert.Equal(0, PlayerPrefs.GetInt("attacking"));
		Run(0.4f);
		Input.touches = new[] { new Touch { position = Scenes.punchButton, phase = TouchPhase.Began } };
		Engine.Frame(dt);
		Assert.Equal(1, PlayerPrefs.GetInt("attacking"));
		// An Ended touch away from the button still clears attacking.
		Input.touches = new[] { new Touch { position = Vector2.zero, phase = TouchPhase.Ended } };
		Engine.Frame(dt);
		Assert.Equal(0, PlayerPrefs.GetInt("attacking"));
	}

	[Fact]
	public void LegacyEnemyBleedsThenDiesAndFallsBack()
	{
		GameObject zombie = OneZombie();
		DamageMe damage = zombie.GetComponent<DamageMe>();
		// A 40-point hit plays hit1 and drops the slider from 100 to 60.
		damage.DamageCalculate(40);
		Assert.True(zombie.GetComponent<Animation>().IsPlaying("hit1"));
		Assert.Equal(60, damage.mySlider.value);
		Engine.Frame(dt);
		// The blood splat appears on the next frame, 3 units above the zombie.
		Assert.Equal(3, GameObject.Find("BloodSplat(Clone)").transform.position.y - zombie.transform.position.y, 3);

		// The remaining 60 kills it. The slider stays at 60, the cry clip is set, and the zombie
		// loses its Enemy tag and both colliders.
		damage.DamageCalculate(60);
		Assert.Equal(60, damage.mySlider.value);
		Assert.Equal("cry", zombie.GetComponent<AudioSource>().clip.name);
		Assert.Equal("Untagged", zombie.tag);
		Assert.False(zombie.GetComponent<CapsuleCollider>().enabled);
		Assert.False(zombie.GetComponent<CharacterController>().enabled);
		Engine.Frame(dt);
		Assert.True(zombie.GetComponent<Animation>().IsPlaying("fallBack"));
		Run(0.7f);
		// A destroyed object converts to false, so these two asserts bound its removal to between
		// 0.7 and 0.9 s after fallBack starts.
		Assert.True(zombie);
		Run(0.2f);
		Assert.False(zombie);
	}

	[Fact]
	public void AnimatorEnemySwapsToItsDeathAndStopsChaseAndPatrol()
	{
		PlayLevel();
		// Built by hand with an Animator so the death path of an Animator-driven enemy is covered.
		// A slider of 20 means two hits of 10 kill it.
		GameObject enemy = new GameObject("Raptor") { tag = "Enemy" };
		Animator animator = enemy.AddComponent<Animator>();
		enemy.AddComponent<Animation>();
		enemy.AddComponent<AudioSource>();
		enemy.AddComponent<CapsuleCollider>();
		enemy.AddComponent<CharacterController>();
		DamageMe damage = enemy.AddComponent<DamageMe>();
		damage.mySlider = Make<Slider>("RaptorHealth");
		damage.mySlider.value = 20;
		damage.blood = new GameObject("Blood");
		damage.aniDeath = new RuntimeAnimatorController();
		damage.destroyTime = 1;
		enemy.AddComponent<NavMeshAgent>();
		SetDes2 chase = enemy.AddComponent<SetDes2>();
		AIChecking patrol = enemy.AddComponent<AIChecking>();
		// Two waypoints, the second 50 units away, give the patrol a route to follow while alive.
		patrol.Targets = new[] { new GameObject("Waypoint1"), new GameObject("Waypoint2") };
		patrol.Targets[1].transform.position = new Vector3(0, 0, 50);
		enemy.AddComponent<AnimatorDeadScript>();
		Engine.Frame(dt);

		// A non-lethal hit sets hit at once but hitbool only after about 0.6 s. Chase and patrol
		// both keep running.
		damage.DamageCalculate(10);
		Assert.True(animator.GetBool("hit"));
		Assert.False(animator.GetBool("hitbool"));
		Run(0.6f);
		Assert.True(animator.GetBool("hitbool"));
		Assert.True(chase.enabled && patrol.enabled);

		// The second hit reaches 0: dead is set and the chase stops at once, while the patrol
		// stops one frame later.
		damage.DamageCalculate(10);
		Assert.True(animator.GetBool("dead"));
		Assert.False(chase.enabled);
		Engine.Frame(dt);
		Assert.False(patrol.enabled);
		// About 0.1 s after death the controller is swapped for aniDeath. With destroyTime 1, the
		// enemy is gone between 0.8 and 1.0 s after death.
		Run(0.1f);
		Assert.Same(damage.aniDeath, animator.runtimeAnimatorController);
		Run(0.7f);
		Assert.True(enemy);
		Run(0.2f);
		Assert.False(enemy);
	}

	[Fact]
	public void TouchedObjectMakesWayForANewMonsterOnTheTopEdge()
	{
		Make<Camera>("Main Camera", "MainCamera");
		Make<EasyTouch>("EasyTouch");
		Monster monster = Make<Monster>("Monster");
		monster.enemy = new GameObject("Zombie") { tag = "Enemy" };
		BoxCollider target = Make<BoxCollider>("Target");
		target.transform.position = new Vector3(0, 0, 10);
		Engine.Frame(dt);
		// EasyTouch casts a ray from the main camera. A touch at (400, 50) misses the box at z 10,
		// so nothing is destroyed or spawned.
		Input.touches = new[] { new Touch { position = new Vector2(400, 50), phase = TouchPhase.Began } };
		Engine.Frame(dt);
		Assert.True(target);
		Assert.Null(GameObject.Find("Zombie(Clone)"));

		Input.touches = new[] { new Touch { position = new Vector2(400, 240), phase = TouchPhase.Began } };
		Engine.Frame(dt);
		Assert.False(target);
		Vector3 spawned = GameObject.Find("Zombie(Clone)").transform.position;
		// The clone is expected at z 0.6 and y 0.6 times tan 30°, which is about 0.346.
		Assert.Equal(0.6f * System.Math.Tan(System.Math.PI / 6), spawned.y, 3);
		Assert.Equal(0.6f, spawned.z, 3);

		// While Monster is disabled, a hit leaves the target alone. Re-enabled, it removes the
		// target again, leaving three Enemy-tagged objects: the template and two clones.
		monster.enabled = false;
		target = Make<BoxCollider>("Target");
		target.transform.position = new Vector3(0, 0, 10);
		Input.touches = new[] { new Touch { position = new Vector2(400, 240), phase = TouchPhase.Began } };
		Engine.Frame(dt);
		Assert.True(target);
		monster.enabled = true;
		Input.touches = new[] { new Touch { position = new Vector2(400, 240), phase = TouchPhase.Began } };
		Engine.Frame(dt);
		Assert.False(target);
		Assert.Equal(3, GameObject.FindGameObjectsWithTag("Enemy").Length);
	}
}
