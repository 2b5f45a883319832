// Stand-in for Unity's modules that the scripts call: time, scenes, saved settings, input, screen, log,
// resources, camera, colliders, navigation, animation, audio, immediate GUI. Each does the least that
// makes the call do its work; nothing is drawn or heard.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public enum RuntimePlatform { LinuxPlayer, WindowsPlayer, Android }
	public enum KeyCode { None, Escape }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum WrapMode { Default, Once, Loop }

	public static class Time
	{
		/// <summary>
		/// Unity makes all of these read-only except timeScale; here they are plain fields that
		/// Engine.Frame and Engine.Reset write.
		/// </summary>
		public static float deltaTime, time, realtimeSinceStartup, timeScale = 1;
	}

	public static class Application
	{
		public static int loadedLevel;
		public static string loadedLevelName = "";
		public static RuntimePlatform platform;
		public static Action quitting;

		public static void LoadLevel(int index)
		{
			Engine.Load(index, index);
		}

		public static void LoadLevel(string name)
		{
			Engine.Load(Engine.scenes.FindIndex(s => s.name == name), name);
		}

		public static void Quit()
		{
			// Only the quitting callback runs; nothing stops, whereas Unity's Quit closes the
			// player.
			if (quitting != null) quitting();
		}
	}

	/// <summary>Kept in memory only.</summary>
	public static class PlayerPrefs
	{
		/// <summary>
		/// Only ints are stored here; Unity's PlayerPrefs also holds floats and strings and keeps
		/// them across runs.
		/// </summary>
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue = 0) { return ints.TryGetValue(key, out int value) ? value : defaultValue; }
		public static void SetInt(string key, int value) { ints[key] = value; }
		public static void DeleteAll() { ints.Clear(); }
	}

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	/// <summary>The host sets it for the next frame; presses and touches last that one frame.</summary>
	public static class Input
	{
		public static Touch[] touches = new Touch[0];
		public static Vector3 mousePosition;
		public static HashSet<int> buttonsDown = new HashSet<int>(), buttonsUp = new HashSet<int>();
		public static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		public static Dictionary<string, float> axes = new Dictionary<string, float>();

		public static int touchCount { get { return touches.Length; } }
		public static bool GetMouseButtonDown(int button) { return buttonsDown.Contains(button); }
		public static bool GetMouseButtonUp(int button) { return buttonsUp.Contains(button); }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		/// <summary>
		/// An axis nobody set reads as 0 with no smoothing, whereas Unity smooths its axes and
		/// throws for an axis that is not set up.
		/// </summary>
		public static float GetAxis(string axisName) { return axes.TryGetValue(axisName, out float value) ? value : 0; }

		internal static void Clear()
		{
			touches = new Touch[0];
			buttonsDown.Clear(); buttonsUp.Clear(); keysDown.Clear();
		}
	}

	public static class Screen
	{
		public static int width = 800, height = 480;
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.Error.WriteLine(message); }
	}

	public class AudioClip : Object { public float length; }
	public class Sprite : Object { }
	public class RuntimeAnimatorController : Object { }

	/// <summary>Loads from the Resources folder beside the game's assembly.</summary>
	public static class Resources
	{
		public static Object Load(string path)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			// A prefab comes back as an empty object with only a Transform, none of the prefab's
			// content. A clip's length is the data size at byte 40 divided by the byte rate at
			// byte 28, which fits only the plain 44-byte WAV header.
			if (File.Exists(file + ".prefab")) return new GameObject(path, false);
			if (!File.Exists(file + ".wav")) return null;
			byte[] wav = File.ReadAllBytes(file + ".wav");
			return new AudioClip { name = path, length = (float)BitConverter.ToInt32(wav, 40) / BitConverter.ToInt32(wav, 28) };
		}
	}

	/// <summary>A perspective view from the transform; aspect Screen.width / Screen.height.</summary>
	public class Camera : Behaviour
	{
		public float fieldOfView = 60, nearClipPlane = 0.3f;

		public static Camera main
		{
			get { return Engine.objects.Where(o => o.activeSelf && o.tag == "MainCamera").Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c && c.enabled); }
		}

		float HalfHeight { get { return (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2); } }
		float Aspect { get { return (float)Screen.width / Screen.height; } }

		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			return new Vector3(0.5f + p.x / (p.z * HalfHeight * Aspect) / 2, 0.5f + p.y / (p.z * HalfHeight) / 2, p.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Vector3 p = new Vector3((position.x / Screen.width * 2 - 1) * HalfHeight * Aspect, (position.y / Screen.height * 2 - 1) * HalfHeight, 1) * position.z;
			return transform.position + transform.rotation * p;
		}

		/// <summary>The direction of the ray from the camera through a screen point.</summary>
		internal Vector3 ScreenRay(Vector2 position)
		{
			return (ScreenToWorldPoint(new Vector3(position.x, position.y, 1)) - transform.position).normalized;
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;

		/// <summary>The box around the collider, centred on its transform.</summary>
		internal virtual Vector3 Size() { return Vector3.zero; }
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
		internal override Vector3 Size() { return size; }
	}

	public class CapsuleCollider : Collider
	{
		public float radius = 0.5f, height = 2;
		internal override Vector3 Size() { return new Vector3(radius * 2, height, radius * 2); }
	}

	/// <summary>Move adds the motion to the position: nothing collides.</summary>
	public class CharacterController : Collider
	{
		public float radius = 0.5f, height = 2;
		internal override Vector3 Size() { return new Vector3(radius * 2, height, radius * 2); }

		public void Move(Vector3 motion)
		{
			// Returns nothing, whereas Unity's Move returns collision flags.
			transform.position += motion;
		}
	}

	/// <summary>What the host sends with OnCollisionEnter and the like.</summary>
	public class Collision
	{
		public Collider collider;
		public Transform transform { get { return collider.transform; } }
		public GameObject gameObject { get { return collider.gameObject; } }
	}

	public class ControllerColliderHit : Collision { }

	public class BoxCollider2D : Component
	{
		public bool enabled = true;
		public Vector2 offset, size = new Vector2(1, 1);
	}

	public struct RaycastHit2D
	{
		public BoxCollider2D collider;
		public static implicit operator bool(RaycastHit2D hit) { return hit.collider; }
	}

	public static class Physics2D
	{
		/// <summary>With a zero direction: the box under the point.</summary>
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
		{
			// The direction is ignored, whereas Unity's ray travels along it. The first enabled
			// box that contains origin wins, in object order, and rotation and scale are ignored.
			foreach (GameObject o in Engine.objects.Where(o => o.activeSelf))
				foreach (BoxCollider2D box in o.components.OfType<BoxCollider2D>().Where(b => b.enabled))
				{
					Vector2 centre = (Vector2)o.transform.position;
					if (new Rect(centre.x + box.offset.x - box.size.x / 2, centre.y + box.offset.y - box.size.y / 2, box.size.x, box.size.y).Contains(origin))
						return new RaycastHit2D { collider = box };
				}
			return new RaycastHit2D();
		}
	}

	public class Renderer : Component { public bool enabled = true; }
	public class MeshRenderer : Renderer { }

	/// <summary>No navmesh: it moves straight toward its destination at speed while not stopped.</summary>
	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
		Vector3? destination;
		bool stopped;

		public void SetDestination(Vector3 target) { destination = target; }
		public void Stop() { stopped = true; }
		public void Resume() { stopped = false; }

		internal override void Tick()
		{
			if (destination.HasValue && !stopped) transform.position = Vector3.MoveTowards(transform.position, destination.Value, speed * Time.deltaTime);
		}
	}

	/// <summary>Holds the parameters only: no state machine, no root motion.</summary>
	public class Animator : Behaviour
	{
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public RuntimeAnimatorController runtimeAnimatorController;

		public void SetFloat(string name, float value) { floats[name] = value; }
		public float GetFloat(string name) { return floats.TryGetValue(name, out float value) ? value : 0; }
		public void SetBool(string name, bool value) { bools[name] = value; }
		public bool GetBool(string name) { return bools.TryGetValue(name, out bool value) && value; }
		/// <summary>
		/// The trigger stays true until code clears it, whereas Unity resets a trigger once a
		/// transition consumes it.
		/// </summary>
		public void SetTrigger(string name) { bools[name] = true; }

		/// <summary>Eases toward the value over dampTime.</summary>
		public void SetFloat(string name, float value, float dampTime, float deltaTime)
		{
			SetFloat(name, dampTime > 0 ? Mathf.Lerp(GetFloat(name), value, deltaTime / dampTime) : value);
		}
	}

	public class AnimationEvent
	{
		public float time;
		public string functionName;
	}

	public class AnimationClip : Object
	{
		public float length;
		internal List<AnimationEvent> events = new List<AnimationEvent>();

		public void AddEvent(AnimationEvent evt) { events.Add(evt); }
	}

	public class AnimationState
	{
		public string name;
		public float speed = 1;
		public WrapMode wrapMode;
		internal float time;
		internal AnimationClip clip;
	}

	/// <summary>Legacy animation: one state plays at a time; its clip's events are sent to the object.</summary>
	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		AnimationState playing;

		public AnimationState this[string name]
		{
			get
			{
				if (!states.ContainsKey(name)) states[name] = new AnimationState { name = name };
				return states[name];
			}
		}

		public bool IsPlaying(string name) { return playing != null && playing.name == name; }
		public void AddClip(AnimationClip clip, string newName) { this[newName].clip = clip; }

		/// <summary>A state already playing keeps its time; another starts from 0.</summary>
		public void Play(string animation)
		{
			if (IsPlaying(animation)) return;
			playing = this[animation];
			playing.time = 0;
		}

		internal override void Tick()
		{
			AnimationState state = playing;
			if (state == null) return;
			float from = state.time;
			state.time += Time.deltaTime * state.speed;
			if (state.clip == null) return;
			foreach (AnimationEvent e in state.clip.events.ToList())
				if (e.time > from && e.time <= state.time) gameObject.SendMessage(e.functionName);
			if (state.time < state.clip.length) return;
			if (state.wrapMode != WrapMode.Once) state.time -= state.clip.length;
			else if (playing == state) playing = null;
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		float until;

		public bool isPlaying { get { return Time.realtimeSinceStartup < until; } }

		public void PlayOneShot(AudioClip clip)
		{
			if (clip == null) Debug.LogError("PlayOneShot was called with a null AudioClip.");
			else until = Time.realtimeSinceStartup + clip.length;
		}
	}

	/// <summary>Nothing is drawn; Button answers the mouse press of this frame.</summary>
	public static class GUI
	{
		public static Matrix4x4 matrix = Matrix4x4.identity;

		public static void Box(Rect position, string text) { }

		/// <summary>The mouse point, y from the top, through the inverse of matrix.</summary>
		public static bool Button(Rect position, string text)
		{
			Vector3 s = matrix.scale;
			// Returns true on the frame the button goes down, whereas Unity's GUI.Button fires on
			// release over the button.
			return Input.GetMouseButtonDown(0) && position.Contains(new Vector2(Input.mousePosition.x / s.x, (Screen.height - Input.mousePosition.y) / s.y));
		}
	}

	public static class GUILayout
	{
		public static void Label(string text) { }
	}
}

namespace UnityEngine.UI
{
	/// <summary>
	/// Unity's Slider clamps value to its minValue to maxValue range, 0 to 1 by default; this one
	/// keeps any number, such as 100.
	/// </summary>
	public class Slider : MonoBehaviour { public float value; }
	public class Text : MonoBehaviour { public string text; }
	public class Button : MonoBehaviour { }
	public class Image : MonoBehaviour { public Sprite sprite; }
}

namespace UnityEngine.Advertisements
{
	/// <summary>Stand-in for the ad service: shows nothing, logs the call.</summary>
	public static class Advertisement
	{
		/// <summary>
		/// Always ready, whereas Unity's ad service reports false until an ad has loaded.
		/// </summary>
		public static bool IsReady() { return true; }
		public static void Show() { Debug.Log("Advertisement.Show"); }
	}
}
