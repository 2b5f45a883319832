/*
 * Checks movement and camera behaviours: joystick control of the raptor, keyboard-to-joystick
 * mapping, a following companion, waypoint patrol, follow and touch cameras, lifebar visibility
 * and SmoothFollow. It also covers contact messages and the timed removal of bullets and blood.
 * Each test builds its objects with Make, sets inputs or private fields, advances frames, and
 * reads positions, animator parameters and active flags.
 */
using UnityEngine;
using UnityStandardAssets.Utility;
using Xunit;

public class MovementTests : SceneTest
{
	[Fact]
	public void RaptorRunsAndTurnsWithTheJoystickAndAttacksOnItsButton()
	{
		EasyJoystick joystick = Make<EasyJoystick>("New joystick");
		PlayerMovement raptor = Make<PlayerMovement>("Raptor");
		raptor.JoyStick = joystick.gameObject;
		Animator animator = raptor.gameObject.AddComponent<Animator>();
		raptor.gameObject.AddComponent<CharacterController>();
		Make<GUIFirstDirect>("Debug");
		// A stick at x 5 gives a first-frame speed between 1 and 5.4, rising to 5.5 within half a
		// second with the raptor facing +x. GUIFirstDirect writes 1 and 0 on their own lines.
		joystick.JoystickValue = new Vector2(5, 0);
		Engine.Frame(dt);
		Assert.InRange(animator.GetFloat("speed"), 1, 5.4f);
		Assert.Contains("\n1\n0\n", Log.ToString().Replace("\r", ""));
		Run(0.5f);
		Assert.Equal(5.5f, animator.GetFloat("speed"), 1);
		Assert.Equal(1, raptor.transform.forward.x, 2);

		joystick.JoystickValue = Vector2.zero;
		// With the stick released, the attack button sets attack and speed goes to 0. attack
		// clears within 0.5 s.
		raptor.AttckButton();
		Engine.Frame(dt);
		Assert.Equal(0, animator.GetFloat("speed"));
		Assert.True(animator.GetBool("attack"));
		Run(0.5f);
		Assert.False(animator.GetBool("attack"));
	}

	[Fact]
	public void ManualControlDrivesTheJoystickFromTheKeyboardOnWindowsOnly()
	{
		EasyJoystick joystick = Make<EasyJoystick>("New joystick");
		Make<ManualControl>("Manual").Joystick = joystick;
		// The axis value of 0.5 is ignored off Windows. On WindowsPlayer the joystick is hidden
		// and its x follows the axis.
		Input.axes["Horizontal"] = 0.5f;
		Engine.Frame(dt);
		Assert.True(joystick.visible);
		Assert.Equal(0, joystick.JoystickValue.x);
		Application.platform = RuntimePlatform.WindowsPlayer;
		Engine.Frame(dt);
		Assert.False(joystick.visible);
		Assert.Equal(0.5f, joystick.JoystickValue.x);
	}

	[Fact]
	public void CompanionRunsAfterThePlayerAndIdlesWhenClose()
	{
		new GameObject("Player") { tag = "Player" };
		TakeFriendOff friend = Make<TakeFriendOff>("Friend");
		// The friend starts 10 units away, inside maxRange 20. After 1 s it runs and is 6 to 7
		// away. By 3 s it idles 1.8 to 2 away, no farther than minRange.
		friend.transform.position = new Vector3(0, 0, 10);
		friend.maxRange = 20;
		friend.minRange = 2;
		Animation animation = friend.gameObject.AddComponent<Animation>();
		friend.gameObject.AddComponent<NavMeshAgent>();
		Run(1);
		Assert.True(animation.IsPlaying("run"));
		Assert.InRange(friend.transform.position.z, 6, 7);
		Run(2);
		Assert.True(animation.IsPlaying("idle1"));
		Assert.InRange(friend.transform.position.z, 1.8f, 2);
	}

	[Fact]
	public void PatrolWalksItsTargetsForwardThenBack()
	{
		Engine.AddScene("StartMenu", () => { });
		Engine.AddScene("Race", () => { });
		Application.LoadLevel(1);
		// Frame(0) runs the scene load without advancing time.
		Engine.Frame(0);
		AIChecking patrol = Make<AIChecking>("Horse");
		patrol.gameObject.AddComponent<CharacterController>();
		Animator animator = patrol.gameObject.AddComponent<Animator>();
		patrol.moveSpeed = 5;
		patrol.Targets = new GameObject[3];
		for (int i = 0; i < 3; i++) patrol.Targets[i] = new GameObject("Target" + i);
		patrol.Targets[1].transform.position = new Vector3(0, 0, 2);
		patrol.Targets[2].transform.position = new Vector3(0, 0, 4);
		// Targets sit at z 0, 2 and 4. turns records each z where the motion reverses: two
		// reversals are expected in 60 frames, near 4 and then near 0, with speed 2 on the
		// animator.
		float previous = 0, direction = 1;
		System.Collections.Generic.List<float> turns = new System.Collections.Generic.List<float>();
		for (int i = 0; i < 60; i++)
		{
			Engine.Frame(dt);
			float z = patrol.transform.position.z;
			if ((z - previous) * direction < 0)
			{
				turns.Add(previous);
				direction = -direction;
			}
			previous = z;
		}
		Assert.Equal(2, animator.GetFloat("speed"));
		Assert.Equal(2, turns.Count);
		Assert.InRange(turns[0], 3.8f, 4.3f);
		Assert.InRange(turns[1], -0.3f, 0.3f);
	}

	[Fact]
	public void CamerasFollowTurnAndShowTheLifebar()
	{
		Transform player = new GameObject("Player") { tag = "Player" }.transform;
		player.position = new Vector3(1, 0, 1);
		CameraFollow2 follow = Make<CameraFollow2>("FollowCamera");
		follow.player = player;
		// An offset of (0, 5, -10) from the player at (1, 0, 1) puts the camera at y 5 and z -9.
		follow.cameraOffset = new Vector3(0, 5, -10);
		DeadCamera dead = Make<DeadCamera>("DeadCamera");
		CameraRot turn = Make<CameraRot>("TouchCamera");
		turn.cam = turn.gameObject.AddComponent<Camera>();
		turn.inverted = 1;
		Engine.Frame(dt);
		Assert.Equal(5, follow.transform.position.y);
		Assert.Equal(-9, follow.transform.position.z);
		Assert.Equal(0.05f, dead.transform.position.magnitude, 3);

		// A touch that moves 60 px right over one frame turns the camera, with inverted 1, to 360
		// - 60·dt·0.1: a small negative yaw wrapped into 0–360.
		Input.touches = new[] { new Touch { position = new Vector2(100, 100), phase = TouchPhase.Began } };
		Engine.Frame(dt);
		Input.touches = new[] { new Touch { position = new Vector2(160, 100), phase = TouchPhase.Moved } };
		Engine.Frame(dt);
		Assert.Equal(360 - 60 * dt * 0.1f, turn.transform.eulerAngles.y, 2);

		Make<Camera>("Main Camera", "MainCamera");
		CheckingRendering zombie = Make<CheckingRendering>("Zombie");
		zombie.lifebar1 = new GameObject("Lifebar");
		// The lifebar is hidden while the zombie is at z -10, behind the main camera, and shown at
		// z 10, in front of it.
		zombie.transform.position = new Vector3(0, 0, -10);
		Engine.Frame(dt);
		Assert.False(zombie.lifebar1.activeSelf);
		zombie.transform.position = new Vector3(0, 0, 10);
		Engine.Frame(dt);
		Assert.True(zombie.lifebar1.activeSelf);
	}

	[Fact]
	public void SmoothFollowSwingsBehindATurningTarget()
	{
		Transform target = new GameObject("Target").transform;
		target.eulerAngles = new Vector3(0, 90, 0);
		SmoothFollow follow = Make<SmoothFollow>("Camera");
		// target and both damping values are set through Field, as they are not set through public
		// members. With the target at yaw 90, one frame leaves the camera partway round, and 3 s
		// later it sits at x -10 and height 5.
		Field(follow, "target").SetValue(follow, target);
		Field(follow, "rotationDamping").SetValue(follow, 3f);
		Field(follow, "heightDamping").SetValue(follow, 3f);
		Engine.Frame(dt);
		Assert.InRange(follow.transform.eulerAngles.y, 1, 89);
		Assert.InRange(follow.transform.position.y, 0.1f, 4.9f);
		Run(3);
		Assert.Equal(-10, follow.transform.position.x, 1);
		Assert.Equal(5, follow.transform.position.y, 1);
		Assert.Equal(0, follow.transform.position.z, 1);
	}

	[Fact]
	public void ContactsShowTextHideMeshesAndLogNames()
	{
		DontEnter wall = Make<DontEnter>("Wall");
		wall.Text = new GameObject("DontEnterText");
		UIScroll scroll = Make<UIScroll>("Scroll");
		CharacterControllerScript walker = Make<CharacterControllerScript>("Walker");
		Collider player = Make<BoxCollider>("Player", "Player");
		MeshRenderer mesh = player.gameObject.AddComponent<MeshRenderer>();
		Engine.Frame(dt);
		Assert.False(wall.Text.activeSelf);

		// DontEnter shows its text on collision and keeps it for between 0.9 and 1.1 s after the
		// player leaves.
		wall.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = player });
		Assert.True(wall.Text.activeSelf);
		wall.gameObject.SendMessage("OnCollisionExit", new Collision { collider = player });
		Run(0.9f);
		Assert.True(wall.Text.activeSelf);
		Run(0.2f);
		Assert.False(wall.Text.activeSelf);

		// UIScroll hides the player's mesh while it is inside the trigger and shows it again on
		// exit.
		scroll.gameObject.SendMessage("OnTriggerEnter", player);
		Assert.False(mesh.enabled);
		scroll.gameObject.SendMessage("OnTriggerExit", player);
		Assert.True(mesh.enabled);

		// CharacterControllerScript logs the hit collider's name as the last line.
		walker.gameObject.SendMessage("OnControllerColliderHit", new ControllerColliderHit { collider = player });
		Assert.EndsWith("Player\n", Log.ToString().Replace("\r", ""));
	}

	[Fact]
	public void BulletFliesForTwoRealSecondsAndBloodGoesAfterOne()
	{
		// At time scale 0.5, 1.9 real seconds move the bullet 0.8 × 0.5 × 1.9 = 0.76. The bullet
		// is gone by 2.1 real seconds, and the blood is gone between 0.95 and 1.05 scaled seconds.
		Time.timeScale = 0.5f;
		Bullet bullet = Make<Bullet>("Bullet");
		BloodRemove blood = Make<BloodRemove>("Blood");
		Run(1.9f);
		Assert.Equal(0.8f * 0.5f * 1.9f, bullet.transform.position.z, 1);
		Assert.True(blood);
		Run(0.2f);
		Assert.False(bullet);
		Assert.False(blood);
	}
}
