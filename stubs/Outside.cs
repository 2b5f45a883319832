// Stand-ins for the outside code the game calls: the EasyTouch joystick, button and touch library,
// Unity's Standard Assets third-person controller, and the ad services. Own code, written from the
// callers in src/: they show nothing and serve no ads.
using System;
using System.Linq;
using UnityEngine;

public class EasyJoystick : MonoBehaviour
{
	public Vector2 JoystickValue;
	public bool visible = true;

	/// <summary>Sets the stick's value by hand.</summary>
	public void On_Manual(Vector2 movement)
	{
		JoystickValue = movement;
	}
}

/// <summary>Raises On_ButtonUp when the mouse is released inside its screen rectangle.</summary>
public class EasyButton : MonoBehaviour
{
	public static Action<string> On_ButtonUp;
	public Rect rect;

	void Update()
	{
		if (Input.GetMouseButtonUp(0) && rect.Contains(Input.mousePosition) && On_ButtonUp != null) On_ButtonUp(name);
	}
}

public class Gesture
{
	public GameObject pickObject;
}

/// <summary>Raises On_TouchStart for each touch that begins, with the object the camera ray hits first.</summary>
public class EasyTouch : MonoBehaviour
{
	public static Action<Gesture> On_TouchStart;

	void Update()
	{
		foreach (Touch t in Input.touches.Where(t => t.phase == TouchPhase.Began))
			if (On_TouchStart != null) On_TouchStart(new Gesture { pickObject = Pick(t.position) });
	}

	static GameObject Pick(Vector2 screenPoint)
	{
		Camera cam = Camera.main;
		Vector3 from = cam.transform.position, ray = cam.ScreenRay(screenPoint);
		GameObject picked = null;
		float nearest = float.MaxValue;
		foreach (GameObject o in Engine.objects.Where(o => o.activeSelf))
			foreach (Collider c in o.components.OfType<Collider>().Where(c => c.enabled))
			{
				float[] start = { from.x, from.y, from.z }, dir = { ray.x, ray.y, ray.z };
				Vector3 p = o.transform.position, s = c.Size();
				float[] centre = { p.x, p.y, p.z }, half = { s.x / 2, s.y / 2, s.z / 2 };
				float enter = 0, exit = float.MaxValue;
				for (int i = 0; i < 3; i++)
				{
					float t1 = (centre[i] - half[i] - start[i]) / dir[i], t2 = (centre[i] + half[i] - start[i]) / dir[i];
					enter = Math.Max(enter, Math.Min(t1, t2));
					exit = Math.Min(exit, Math.Max(t1, t2));
				}
				if (enter <= exit && enter < nearest)
				{
					nearest = enter;
					picked = o;
				}
			}
		return picked;
	}
}

/// <summary>Stand-in for the ad services: shows nothing, logs the call.</summary>
public static class AdsTest
{
	public static void InitializAds() { Debug.Log("AdsTest.InitializAds"); }
	public static void _HideAdMobBanner(bool hide) { Debug.Log("AdsTest._HideAdMobBanner " + hide); }
	public static void _ShowAdmobIntertitial() { Debug.Log("AdsTest._ShowAdmobIntertitial"); }
	public static void _ShowLeadboltIntertestial() { Debug.Log("AdsTest._ShowLeadboltIntertestial"); }
}

namespace UnityStandardAssets.Characters.ThirdPerson
{
	/// <summary>Stand-in for the Standard Assets controller: only its enabled switch is used.</summary>
	public class ThirdPersonController : MonoBehaviour
	{
	}
}
