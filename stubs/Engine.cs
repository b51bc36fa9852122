// Stand-in for the Unity engine, which can't run here: its objects, components and their messages,
// with only the members the game's scripts call. Host is the stand-in's own part: the host program
// (the example, a test) calls it to step frames where the engine's player loop would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		string mName;
		internal bool destroyed;
		public virtual string name { get { return mName; } set { mName = value; } }

		public static implicit operator bool (Object o) { return o != null && !o.destroyed; }

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			// Only a GameObject can be cloned here: any other Object fails the cast, and children
			// are not copied. Unity clones any Object together with the whole hierarchy under it.
			GameObject source = (GameObject)original;
			GameObject clone = new GameObject(source.name + "(Clone)");
			clone.tag = source.tag;
			clone.SetActive(false);
			clone.transform.localScale = source.transform.localScale;
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			foreach (Component c in source.components)
				if (!(c is Transform))
					clone.components.Add(c.CloneTo(clone));
			clone.SetActive(source.activeSelf);
			return clone;
		}

		public static void Destroy (Object obj, float t = 0f) {
			Host.destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public bool activeSelf { get; private set; }
		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }
		internal List<Component> components = new List<Component>();

		public GameObject (string name) {
			this.name = name;
			activeSelf = true;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Host.objects.Add(this);
		}

		public bool activeInHierarchy {
			get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value) {
			bool was = activeInHierarchy;
			activeSelf = value;
			if (was != activeInHierarchy)
				Host.Activate(this, value);
		}

		public T GetComponent<T> () where T : Component {
			foreach (Component c in components)
				if (c is T && !c.destroyed)
					return (T)c;
			return null;
		}

		public T AddComponent<T> () where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			if (activeInHierarchy)
				Host.Wake(c);
			return c;
		}

		/// <summary>
		/// A message that no component has is skipped silently here, where Unity's default option
		/// logs an error for a missing receiver.
		/// </summary>
		public void SendMessage (string methodName, object value = null) {
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour)
					Host.Send(c, methodName, value);
		}

		public static GameObject Find (string name) {
			return Host.objects.Find(o => o.name == name && o.activeInHierarchy);
		}

		public static GameObject FindGameObjectWithTag (string tag) {
			return Host.objects.Find(o => o.tag == tag && o.activeInHierarchy);
		}
	}

	public class Component : Object {
		internal bool awoken;
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T>();
		}

		/// <summary>
		/// Inactive children are searched too, where Unity's default skips components on inactive
		/// objects.
		/// </summary>
		public T GetComponentInChildren<T> () where T : Component {
			T found = GetComponent<T>();
			foreach (Transform child in transform.children)
				if (found == null)
					found = child.GetComponentInChildren<T>();
			return found;
		}

		internal virtual Component CloneTo (GameObject owner) {
			Component c = (Component)MemberwiseClone();
			c.gameObject = owner;
			c.awoken = false;
			return c;
		}
	}

	public class Behaviour : Component {
		bool mEnabled = true;
		public bool enabled {
			get { return mEnabled; }
			set {
				if (mEnabled == value)
					return;
				mEnabled = value;
				if (awoken && gameObject.activeInHierarchy)
					Host.Send(this, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;
		internal List<Routine> routines = new List<Routine>();

		public void StartCoroutine (IEnumerator routine) {
			Begin(new Routine { body = routine });
		}

		public void StopCoroutine (IEnumerator routine) {
			routines.RemoveAll(r => r.body == routine);
		}

		public void StartCoroutine (string methodName) {
			MethodInfo m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			Begin(new Routine { body = (IEnumerator)m.Invoke(this, null), name = methodName });
		}

		// Runs a routine to its first yield and keeps it only while it has more to do.
		void Begin (Routine r) {
			if (r.Advance())
				routines.Add(r);
		}

		// Stops only the routines that were started by this name, as the engine does.
		public void StopCoroutine (string methodName) {
			routines.RemoveAll(r => r.name == methodName);
		}

		internal override Component CloneTo (GameObject owner) {
			MonoBehaviour c = (MonoBehaviour)base.CloneTo(owner);
			c.started = false;
			c.routines = new List<Routine>();
			return c;
		}
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	internal class Routine {
		internal IEnumerator body;
		internal string name;
		float resumeAt;
		int frame;

		internal bool Due { get { return Host.frame > frame && Time.time >= resumeAt; } }

		// Runs the body to its next yield; false once it has ended.
		internal bool Advance () {
			if (!body.MoveNext())
				return false;
			WaitForSeconds wait = body.Current as WaitForSeconds;
			// Any yielded value other than WaitForSeconds, a nested coroutine included, waits a
			// single frame here, where Unity waits for a yielded coroutine to finish.
			resumeAt = Time.time + (wait == null ? 0f : wait.seconds);
			frame = Host.frame;
			return true;
		}
	}

	public class Transform : Component {
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		Transform mParent;
		internal List<Transform> children = new List<Transform>();

		public Transform parent { get { return mParent; } set { SetParent(value); } }

		public void SetParent (Transform p) {
			// World position and rotation are kept, but localScale is left as it was, where Unity
			// also adjusts it to keep the world scale.
			Vector3 pos = position;
			Quaternion rot = rotation;
			if (mParent != null)
				mParent.children.Remove(this);
			mParent = p;
			if (p != null)
				p.children.Add(this);
			position = pos;
			rotation = rot;
		}

		Vector3 lossyScale { get { return parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale); } }

		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + parent.rotation * Vector3.Scale(parent.lossyScale, localPosition); }
			set {
				if (parent == null) {
					localPosition = value;
				} else {
					Vector3 s = parent.lossyScale;
					Vector3 p = Quaternion.Inverse(parent.rotation) * (value - parent.position);
					localPosition = new Vector3(p.x / s.x, p.y / s.y, p.z / s.z);
				}
			}
		}

		public Quaternion rotation {
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value.x, value.y, value.z); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		public void LookAt (Transform target) { LookAt(target.position); }
		public void LookAt (Vector3 worldPosition) { rotation = Quaternion.LookRotation(worldPosition - position); }
	}

	/// <summary>
	/// The stand-in's player loop, which the host drives: Step runs one frame, Reset starts afresh.
	/// </summary>
	public static class Host {
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
		internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		internal static int frame;
		/// <summary>Every scene that LoadLevel or LoadSceneAsync asked for, in order.</summary>
		public static List<string> scenesAsked = new List<string>();
		/// <summary>Every line given to Debug.Log.</summary>
		public static List<string> log = new List<string>();
		static Dictionary<KeyValuePair<Type, string>, MethodInfo> methods = new Dictionary<KeyValuePair<Type, string>, MethodInfo>();

		public static void Reset () {
			objects.Clear();
			destroys.Clear();
			keysDown.Clear();
			scenesAsked.Clear();
			log.Clear();
			frame = 0;
			Time.time = 0f;
			Time.deltaTime = 0f;
			Time.timeScale = 1f;
			Screen.SetResolution(960, 640, true);
			PlayerPrefs.DeleteAll();
		}

		/// <summary>Holds the key down through the next Step.</summary>
		public static void Press (KeyCode key) { keysDown.Add(key); }

		/// <summary>One frame of dt seconds: Start, Update, coroutines, LateUpdate, then due Destroys.</summary>
		public static void Step (float dt) {
			frame++;
			Time.deltaTime = dt * Time.timeScale;
			Time.time += Time.deltaTime;
			List<MonoBehaviour> scripts = new List<MonoBehaviour>();
			foreach (GameObject o in objects.ToArray())
				foreach (Component c in o.components)
					if (c is MonoBehaviour)
						scripts.Add((MonoBehaviour)c);
			foreach (MonoBehaviour m in scripts)
				if (!m.started && Live(m)) {
					m.started = true;
					Send(m, "Start");
				}
			foreach (MonoBehaviour m in scripts)
				if (m.started && Live(m))
					Send(m, "Update");
			foreach (MonoBehaviour m in scripts)
				foreach (Routine r in m.routines.ToArray())
					if (r.Due && m.gameObject.activeInHierarchy && m.routines.Contains(r) && !r.Advance())
						m.routines.Remove(r);
			foreach (MonoBehaviour m in scripts)
				if (m.started && Live(m))
					Send(m, "LateUpdate");
			foreach (KeyValuePair<Object, float> d in destroys.ToArray())
				if (d.Value <= Time.time) {
					destroys.Remove(d);
					DestroyNow(d.Key);
				}
			keysDown.Clear();
		}

		static bool Live (MonoBehaviour m) { return m && m.enabled && m.gameObject.activeInHierarchy; }

		internal static void Wake (Component c) {
			if (!c.awoken) {
				c.awoken = true;
				Send(c, "Awake");
			}
			if (c is Behaviour && ((Behaviour)c).enabled)
				Send(c, "OnEnable");
		}

		internal static void Activate (GameObject o, bool on) {
			foreach (Component c in o.components.ToArray()) {
				if (on) {
					Wake(c);
				} else if (c.awoken && c is Behaviour && ((Behaviour)c).enabled) {
					Send(c, "OnDisable");
					if (c is MonoBehaviour)
						((MonoBehaviour)c).routines.Clear();
				}
			}
			foreach (Transform child in o.transform.children.ToArray())
				if (child.gameObject.activeSelf)
					Activate(child.gameObject, on);
		}

		/// <summary>
		/// No OnDestroy message is sent, and a component destroyed on its own gets no OnDisable,
		/// where Unity sends both.
		/// </summary>
		static void DestroyNow (Object obj) {
			GameObject o = obj as GameObject;
			if (o == null) {
				Component c = (Component)obj;
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				return;
			}
			if (o.activeInHierarchy)
				Activate(o, false);
			o.transform.SetParent(null);
			foreach (Transform child in o.transform.children.ToArray())
				DestroyNow(child.gameObject);
			foreach (Component c in o.components)
				c.destroyed = true;
			o.destroyed = true;
			objects.Remove(o);
		}

		/// <summary>Calls the named message on the component if its script has it.</summary>
		internal static void Send (Component c, string message, object value = null) {
			KeyValuePair<Type, string> key = new KeyValuePair<Type, string>(c.GetType(), message);
			MethodInfo m;
			if (!methods.TryGetValue(key, out m))
				methods[key] = m = c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null)
				m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new object[] { value }, null);
		}
	}
}
