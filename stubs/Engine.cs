// Stand-in for the Unity engine, not Unity itself: the objects, components and frame loop that the
// game's scripts call, plus a small host side (Engine) so a program or a test can build scenes and run
// frames. There is no renderer and no physics: the host sends contacts with GameObject.SendMessage.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<(string name, Action build)> scenes = new List<(string, Action)>();
		internal static List<Coroutine> routines = new List<Coroutine>();
		internal static List<(Object obj, float due)> destroys = new List<(Object, float)>();
		static int? pendingLevel;

		/// <summary>Registers the next scene in build order.</summary>
		public static void AddScene(string name, Action build)
		{
			scenes.Add((name, build));
		}

		/// <summary>Back to an empty engine: no scenes, no objects, default settings.</summary>
		public static void Reset()
		{
			objects.Clear(); scenes.Clear(); routines.Clear(); destroys.Clear(); pendingLevel = null;
			Time.time = Time.deltaTime = Time.realtimeSinceStartup = 0; Time.timeScale = 1;
			Application.loadedLevel = 0; Application.loadedLevelName = ""; Application.quitting = null;
			Application.platform = RuntimePlatform.LinuxPlayer;
			Screen.width = 800; Screen.height = 480;
			PlayerPrefs.DeleteAll(); Input.Clear(); Input.mousePosition = Vector3.zero; Input.axes.Clear();
			EasyButton.On_ButtonUp = null; EasyTouch.On_TouchStart = null;
		}

		/// <summary>Runs one frame of dt unscaled seconds.</summary>
		public static void Frame(float dt)
		{
			Time.deltaTime = dt * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.realtimeSinceStartup += dt;
			// Awake and OnEnable run at the start of the next Frame, not inside AddComponent as in
			// Unity. Fields a scene builder sets after AddComponent are already in place by then,
			// and an object activated later also waits for the next Frame.
			foreach (Behaviour b in Behaviours())
				if (!b.awoken && Live(b, false))
				{
					b.awoken = true;
					Call(b, "Awake");
					if (Live(b, true)) Call(b, "OnEnable");
				}
			foreach (Behaviour b in Behaviours())
				if (b.awoken && !b.started && Live(b, true))
				{
					b.started = true;
					Call(b, "Start");
				}
			if (Time.timeScale != 0) Send("FixedUpdate");
			Send("Update");
			foreach (Coroutine c in routines.ToList())
				if (!c.owner) routines.Remove(c);
				else if (Time.time >= c.due) Step(c);
			foreach (Behaviour b in Behaviours())
				if (b.started && Live(b, true)) b.Tick();
			Send("LateUpdate");
			GUI.matrix = Matrix4x4.identity;
			Send("OnGUI");
			foreach (var d in destroys.Where(d => d.due <= Time.time).ToList())
			{
				destroys.Remove(d);
				Kill(d.obj);
			}
			if (pendingLevel.HasValue)
			{
				int level = pendingLevel.Value;
				pendingLevel = null;
				foreach (GameObject go in objects.ToList()) Kill(go);
				routines.Clear(); destroys.Clear();
				Application.loadedLevel = level;
				Application.loadedLevelName = scenes[level].name;
				scenes[level].build();
			}
			Input.Clear();
		}

		internal static void Load(int level, object asked)
		{
			if (level < 0 || level >= scenes.Count) Debug.LogError("Scene '" + asked + "' couldn't be loaded: it is not registered.");
			else pendingLevel = level;
		}

		static List<Behaviour> Behaviours()
		{
			return objects.ToList().SelectMany(o => o.components.OfType<Behaviour>()).ToList();
		}

		static bool Live(Behaviour b, bool enabled)
		{
			return !b.destroyed && b.gameObject.activeSelf && (!enabled || b.enabled);
		}

		static void Send(string message)
		{
			foreach (Behaviour b in Behaviours())
				if (b.started && Live(b, true)) Call(b, message);
		}

		internal static void Call(Behaviour b, string method, object arg = null)
		{
			MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return;
			try { m.Invoke(b, m.GetParameters().Length == 1 ? new[] { arg } : null); }
			catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
		}

		internal static void Step(Coroutine c)
		{
			routines.Remove(c);
			if (!c.routine.MoveNext()) return;
			// Only WaitForSeconds sets a delay. Any other yielded value, a Coroutine included,
			// resumes on the next Frame, whereas Unity would wait for that coroutine to finish.
			WaitForSeconds wait = c.routine.Current as WaitForSeconds;
			c.due = Time.time + (wait != null ? wait.seconds : 0);
			routines.Add(c);
		}

		static void Kill(Object obj)
		{
			if (!obj) return;
			GameObject go = obj as GameObject;
			foreach (Component c in go != null ? go.components.ToList() : new List<Component> { (Component)obj })
			{
				Behaviour b = c as Behaviour;
				if (b != null && b.awoken)
				{
					if (Live(b, true)) Call(b, "OnDisable");
					Call(b, "OnDestroy");
				}
				c.destroyed = true;
				if (go == null) c.gameObject.components.Remove(c);
			}
			if (go != null)
			{
				go.destroyed = true;
				objects.Remove(go);
			}
		}
	}

	public class Object
	{
		public virtual string name { get; set; }
		internal bool destroyed;

		public static implicit operator bool(Object o)
		{
			return !ReferenceEquals(o, null) && !o.destroyed;
		}

		/// <summary>A destroyed object compares equal to null.</summary>
		public static bool operator ==(Object a, Object b)
		{
			return (bool)a || (bool)b ? ReferenceEquals(a, b) : true;
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			return ReferenceEquals(this, other);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public static void Destroy(Object obj, float t = 0)
		{
			Engine.destroys.Add((obj, Time.time + t));
		}

		/// <summary>Clones a GameObject and its components; references to the original point at the clone.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
			// Only a GameObject can be cloned: passing a component throws InvalidCastException
			// here, while Unity clones the component's whole object.
			GameObject source = (GameObject)original;
			GameObject clone = new GameObject(source.name + "(Clone)") { tag = source.tag };
			clone.SetActive(source.activeSelf);
			clone.components.Clear();
			Dictionary<object, object> map = new Dictionary<object, object> { [source] = clone };
			foreach (Component c in source.components) clone.components.Add((Component)(map[c] = c.Copy()));
			foreach (Component c in clone.components)
				for (Type t = c.GetType(); t != typeof(Object); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						object value = f.GetValue(c);
						if (value != null && map.TryGetValue(value, out object copy)) f.SetValue(c, copy);
					}
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return clone;
		}
	}

	public sealed class GameObject : Object
	{
		/// <summary>
		/// Any string is accepted here, whereas Unity throws for a tag that is not defined in its
		/// tag manager.
		/// </summary>
		public string tag = "Untagged";
		internal List<Component> components = new List<Component>();
		bool active = true;

		public GameObject(string name) : this(name, true)
		{
		}

		/// <summary>inScene false: an asset such as a loaded prefab, which no frame touches.</summary>
		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			AddComponent<Transform>();
			if (inScene) Engine.objects.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public bool activeSelf { get { return active; } }

		public void SetActive(bool value)
		{
			if (active == value) return;
			active = value;
			foreach (Behaviour b in components.OfType<Behaviour>().ToList())
				if (b.awoken && b.enabled) Engine.Call(b, value ? "OnEnable" : "OnDisable");
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		/// <summary>Public array and string fields start empty, as the serializer leaves them.</summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T { gameObject = this };
			foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public))
				if (f.GetValue(c) == null && f.FieldType == typeof(string)) f.SetValue(c, "");
				else if (f.GetValue(c) == null && f.FieldType.IsArray) f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
			components.Add(c);
			return c;
		}

		public static GameObject Find(string name)
		{
			// Matches the exact name only, whereas Unity's Find also accepts a path with slashes.
			return Engine.objects.FirstOrDefault(o => o.active && o.name == name);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return Engine.objects.FirstOrDefault(o => o.active && o.tag == tag);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.objects.Where(o => o.active && o.tag == tag).ToArray();
		}

		/// <summary>Calls the method on every MonoBehaviour of the object, enabled or not.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			// When no component has the method, nothing happens, whereas Unity by default logs a
			// no-receiver error.
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList()) Engine.Call(b, methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		internal Component Copy()
		{
			Component c = (Component)MemberwiseClone();
			if (c is Behaviour b) b.awoken = b.started = false;
			return c;
		}
	}

	public class Behaviour : Component
	{
		bool on = true;
		internal bool awoken, started;

		public bool enabled
		{
			get { return on; }
			set
			{
				if (on == value) return;
				on = value;
				if (awoken && gameObject.activeSelf) Engine.Call(this, value ? "OnEnable" : "OnDisable");
			}
		}

		/// <summary>Per-frame work of engine components (animations, nav agents).</summary>
		internal virtual void Tick()
		{
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string methodName, float time)
		{
			StartCoroutine(Later(methodName, time)).invoke = methodName;
		}

		public void CancelInvoke(string methodName)
		{
			Engine.routines.RemoveAll(c => c.owner == this && c.invoke == methodName);
		}

		IEnumerator Later(string methodName, float time)
		{
			yield return new WaitForSeconds(time);
			Engine.Call(this, methodName);
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = this, routine = routine };
			Engine.Step(c);
			return c;
		}
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal float due;
		internal string invoke;
	}

	public sealed class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class SerializeFieldAttribute : Attribute
	{
	}

	/// <summary>
	/// This Transform has no parent, so position and rotation are world and local at once. Unity's
	/// Transform has a hierarchy and exposes these as properties.
	/// </summary>
	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value.x, value.y, value.z); }
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public Vector3 TransformDirection(Vector3 direction)
		{
			return rotation * direction;
		}

		public void Translate(Vector3 translation)
		{
			position += rotation * translation;
		}

		public void LookAt(Transform target)
		{
			LookAt(target.position);
		}

		public void LookAt(Vector3 worldPosition)
		{
			rotation = Quaternion.LookRotation(worldPosition - position);
		}
	}
}
