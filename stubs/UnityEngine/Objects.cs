// Stand-in for the Unity engine, which is not on these machines: its objects and components as the
// game's scripts use them, and Host, which does the engine player's part (frames, coroutines, level
// loads). Nothing is rendered and no physics is stepped.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object o) { return o != null && !o.destroyed; }

		/// <summary>
		/// In this stub, Destroy takes effect at once, sends no OnDestroy, and only marks a
		/// component destroyed while leaving it on its object. Unity defers destruction to the end
		/// of the frame and calls OnDestroy.
		/// </summary>
		public static void Destroy(Object o) {
			if (o is GameObject g) { g.SetActive(false); Host.objects.Remove(g); }
			o.destroyed = true;
		}

		public static void DestroyImmediate(Object o) { Destroy(o); }

		/// <summary>
		/// Passing a component throws InvalidCastException in this stub, unlike Unity, which keeps
		/// that component's GameObject.
		/// </summary>
		public static void DontDestroyOnLoad(Object o) { ((GameObject)o).keep = true; }

		/// <summary>Copies a GameObject with its tag, active state and components; references to the
		/// original or its components point at the copy's.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			// Only a GameObject can be copied here; Unity also accepts a component. This stub
			// copies every instance field, private ones included, whereas Unity copies only
			// serialized fields.
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name + "(Clone)") { tag = source.tag, active = false };
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.transform.localScale = source.transform.localScale;
			var map = new Dictionary<object, object> { { source, copy }, { source.transform, copy.transform } };
			foreach (Component c in source.components) map[c] = copy.AddComponent(c.GetType());
			foreach (Component c in source.components)
				for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						object value = f.GetValue(c);
						f.SetValue(map[c], value != null && map.ContainsKey(value) ? map[value] : value);
					}
			copy.SetActive(source.active);
			return copy;
		}

		public static Object[] FindObjectsOfType(Type type) {
			Component[] found = Host.ActiveComponents().Where(type.IsInstanceOfType).ToArray();
			Array result = Array.CreateInstance(type, found.Length);
			Array.Copy(found, result, found.Length);
			return (Object[])result;
		}
	}

	public sealed class GameObject : Object {
		public string tag = "Untagged";
		public readonly Transform transform = new Transform();
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true, keep;

		public GameObject(string name) {
			this.name = name;
			transform.gameObject = this;
			Host.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }

		/// <summary>Activation wakes each component (Awake once, then OnEnable); deactivation calls
		/// OnDisable and stops the object's coroutines.</summary>
		public void SetActive(bool value) {
			if (active == value || destroyed) return;
			active = value;
			foreach (Component c in components.ToArray()) {
				if (active != value) break;
				if (value) Host.Wake(c);
				else if (c.awoken && ((Behaviour)c).enabled) Host.Send(c, "OnDisable");
			}
			if (!value) Host.StopCoroutines(this);
		}

		/// <summary>
		/// Typeof(Transform) gives null in this stub, since the transform is not kept in
		/// components; Unity returns the object's Transform.
		/// </summary>
		public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }

		public Component AddComponent(Type type) {
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			if (active) Host.Wake(c);
			return c;
		}

		public static GameObject Find(string name) { return Host.objects.FirstOrDefault(g => g.active && g.name == name); }

		public static GameObject FindGameObjectWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }

		public static GameObject[] FindGameObjectsWithTag(string tag) { return Host.objects.Where(g => g.active && g.tag == tag).ToArray(); }
	}

	public class Component : Object {
		internal bool awoken, started;

		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public Rigidbody rigidbody { get { return (Rigidbody)GetComponent(typeof(Rigidbody)); } }
		public Animation animation { get { return (Animation)GetComponent(typeof(Animation)); } }
		public Collider collider { get { return (Collider)GetComponent(typeof(Collider)); } }
	}

	public class Behaviour : Component {
		private bool isEnabled = true;

		public bool enabled {
			get { return isEnabled; }
			set {
				if (isEnabled == value) return;
				isEnabled = value;
				if (awoken && gameObject.active) Host.Send(this, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour {
		public void StartCoroutine(IEnumerator routine) { Host.StartCoroutine(this, routine); }
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Vector3 eulerAngles {
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value.x, value.y, value.z); }
		}

		public void Rotate(Vector3 eulers) { rotation = rotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z); }

		public void LookAt(Transform target) { rotation = Quaternion.LookRotation(target.position - position); }

		public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }
	}

	/// <summary>The engine player's part, driven by the host: Step runs frames, Load changes level,
	/// Clear forgets every object and all of the stand-in's state.</summary>
	public static class Host {
		internal static readonly List<GameObject> objects = new List<GameObject>();
		private static readonly List<Routine> routines = new List<Routine>();
		private static readonly List<string> levels = new List<string>();
		private static int frame;

		private class Routine {
			public MonoBehaviour owner;
			public IEnumerator body;
			public float resumeAt;
			public int frame;
		}

		/// <summary>Each frame: Start once before a behaviour's first Update, Update, coroutines whose
		/// wait is over, LateUpdate, then a pending Application.LoadLevel.</summary>
		public static void Step(float deltaTime, int frames = 1) {
			for (int n = 0; n < frames; n++) {
				frame++;
				Time.deltaTime = deltaTime;
				Time.time += deltaTime;
				foreach (MonoBehaviour b in Running())
					if (!b.started && Runs(b)) {
						b.started = true;
						if (Send(b, "Start") is IEnumerator start) StartCoroutine(b, start);
					}
				foreach (MonoBehaviour b in Running()) if (b.started && Runs(b)) Send(b, "Update");
				foreach (Routine r in routines.ToArray())
					if (routines.Contains(r) && r.frame < frame && Time.time >= r.resumeAt) Resume(r);
				foreach (MonoBehaviour b in Running()) if (b.started && Runs(b)) Send(b, "LateUpdate");
				Input.EndFrame();
				if (Application.pending != null) Load(Application.pending);
			}
		}

		/// <summary>Builds a scene object as a level load does: inactive, its script's fields set as the
		/// inspector would, then activated (Awake, OnEnable).</summary>
		public static T Spawn<T>(string name, Action<T> inspector = null) where T : Component {
			GameObject g = new GameObject(name) { active = false };
			T script = (T)g.AddComponent(typeof(T));
			inspector?.Invoke(script);
			g.SetActive(true);
			return script;
		}

		/// <summary>Destroys every object not kept with DontDestroyOnLoad and makes the level current.</summary>
		public static void Load(string level) {
			Application.pending = null;
			foreach (GameObject g in objects.ToArray()) if (!g.keep) Object.Destroy(g);
			if (!levels.Contains(level)) levels.Add(level);
			Application.loadedLevelName = level;
			Console.WriteLine("Level loaded: " + level);
		}

		internal static string Level(int index) { return levels[index]; }

		internal static int LevelIndex(string level) { return levels.IndexOf(level); }

		public static void Clear() {
			objects.Clear();
			routines.Clear();
			levels.Clear();
			frame = 0;
			Time.time = Time.deltaTime = 0;
			Application.pending = Application.loadedLevelName = Application.openedURL = null;
			Input.Clear();
		}

		/// <summary>The components of the active objects.</summary>
		internal static IEnumerable<Component> ActiveComponents() { return objects.Where(g => g.active).SelectMany(g => g.components); }

		private static MonoBehaviour[] Running() { return ActiveComponents().OfType<MonoBehaviour>().ToArray(); }

		private static bool Runs(MonoBehaviour b) { return b.enabled && b.gameObject.active && !b.gameObject.destroyed; }

		internal static void Wake(Component c) {
			if (!(c is MonoBehaviour)) return;
			if (!c.awoken) { c.awoken = true; Send(c, "Awake"); }
			if (((Behaviour)c).enabled && c.gameObject.active) Send(c, "OnEnable");
		}

		/// <summary>Calls a message by name, public or not, as Unity does; returns what it returns.</summary>
		internal static object Send(Component c, string message) {
			MethodInfo m = c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			return m == null ? null : m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, null, null);
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body) {
			Routine r = new Routine { owner = owner, body = body };
			routines.Add(r);
			Resume(r);
		}

		internal static void StopCoroutines(GameObject g) { routines.RemoveAll(r => r.owner.gameObject == g); }

		private static void Resume(Routine r) {
			if (!r.body.MoveNext()) { routines.Remove(r); return; }
			r.frame = frame;
			r.resumeAt = Time.time + (r.body.Current is WaitForSeconds w ? w.seconds : 0);
		}
	}
}
