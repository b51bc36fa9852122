// Stand-in for the Unity engine's services and built-in components (time, prefs, scenes, input,
// animation, audio, rendering, physics, navigation, UI), with only the members the game's scripts
// call. No scene, asset or state machine is loaded: the host sets what they would hold.
using System;
using System.Collections.Generic;
using System.Net.NetworkInformation;

namespace UnityEngine {
	public static class Time {
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1f;
	}

	public static class PlayerPrefs {
		/// <summary>
		/// Prefs live only in this dictionary for the run, so Save writes nothing and nothing
		/// outlasts the process, unlike Unity, which keeps them on disk.
		/// </summary>
		static Dictionary<string, object> prefs = new Dictionary<string, object>();
		public static int GetInt (string key, int defaultValue = 0) { object v; return prefs.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
		public static void SetInt (string key, int value) { prefs[key] = value; }
		public static string GetString (string key, string defaultValue = "") { object v; return prefs.TryGetValue(key, out v) && v is string ? (string)v : defaultValue; }
		public static void SetString (string key, string value) { prefs[key] = value; }
		public static void Save () { }
		public static void DeleteAll () { prefs.Clear(); }
	}

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application {
		/// <summary>Loads no scene (none is written here): records and logs the name asked for.</summary>
		public static void LoadLevel (string name) {
			Host.scenesAsked.Add(name);
			Debug.Log("Scene asked for: " + name);
		}

		/// <summary>The machine's own network state.</summary>
		public static NetworkReachability internetReachability {
			// Never gives ReachableViaCarrierDataNetwork, which Unity can report on mobile.
			get { return NetworkInterface.GetIsNetworkAvailable() ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable; }
		}
	}

	public static class Screen {
		public static int width { get; private set; }
		public static int height { get; private set; }
		/// <summary>
		/// The new size takes effect at once and fullscreen is ignored, where Unity applies a
		/// resolution switch only when the current frame ends.
		/// </summary>
		public static void SetResolution (int width, int height, bool fullscreen) { Screen.width = width; Screen.height = height; }
	}

	public enum KeyCode { Escape }

	public static class Input {
		public static bool GetKeyDown (KeyCode key) { return Host.keysDown.Contains(key); }
	}

	public static class Debug {
		public static void Log (object message) {
			// A null message is stored as an empty line here, where Unity logs it as Null.
			Host.log.Add(message + string.Empty);
			Console.WriteLine(message);
		}
	}

	public static class Gizmos {
		public static void DrawIcon (Vector3 center, string name, bool allowScaling) { Debug.Log("Gizmo icon " + name + " at " + center); }
	}

	public struct AnimatorStateInfo {
		internal int tagHash;
		public int nameHash;
		public float normalizedTime;
		public bool IsTag (string tag) { return tagHash == Animator.StringToHash(tag); }
	}

	public class Animator : Behaviour {
		Dictionary<int, float> parameters = new Dictionary<int, float>();
		Dictionary<int, AnimatorStateInfo> states = new Dictionary<int, AnimatorStateInfo>();

		public static int StringToHash (string name) {
			int h = unchecked((int)2166136261);
			foreach (char c in name)
				h = unchecked((h ^ c) * 16777619);
			return h;
		}

		/// <summary>Host side: puts a layer in the state that the controller would be in.</summary>
		public void SetState (int layer, string statePath, string tag, float normalizedTime) {
			states[layer] = new AnimatorStateInfo { nameHash = StringToHash(statePath), tagHash = StringToHash(tag), normalizedTime = normalizedTime };
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo (int layer) {
			AnimatorStateInfo s;
			return states.TryGetValue(layer, out s) ? s : new AnimatorStateInfo();
		}

		public void SetBool (string name, bool value) { SetBool(StringToHash(name), value); }
		/// <summary>
		/// Bools and floats share one table and any name is accepted, so GetFloat of a bool reads 1
		/// or 0. Unity keeps typed parameters from the controller and warns on a name it lacks.
		/// </summary>
		public void SetBool (int id, bool value) { parameters[id] = value ? 1f : 0f; }
		public bool GetBool (string name) { return GetBool(StringToHash(name)); }
		public bool GetBool (int id) { return GetFloat(id) != 0f; }
		public void SetFloat (string name, float value) { SetFloat(StringToHash(name), value); }
		public void SetFloat (int id, float value) { parameters[id] = value; }
		public float GetFloat (string name) { return GetFloat(StringToHash(name)); }
		public float GetFloat (int id) { float v; return parameters.TryGetValue(id, out v) ? v : 0f; }
	}

	public class AnimationClip : Object {
		public float length = 1f;
	}

	public enum QueueMode { CompleteOthers, PlayNow }

	/// <summary>Clips play for their length in game time; the host adds them by name.</summary>
	public class Animation : Behaviour {
		public AnimationClip clip;
		Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();
		List<KeyValuePair<string, float>> plays = new List<KeyValuePair<string, float>>();

		public void AddClip (AnimationClip clip, string newName) { clips[newName] = clip; }

		/// <summary>
		/// A name never added falls back to the default clip's length here, where Unity's Play
		/// refuses a clip it lacks.
		/// </summary>
		float End (KeyValuePair<string, float> play) { return play.Value + (clips.ContainsKey(play.Key) ? clips[play.Key] : clip).length; }

		public void Play () { Play(clip.name); }

		public void Play (string name) {
			plays.Clear();
			plays.Add(new KeyValuePair<string, float>(name, Time.time));
		}

		public void PlayQueued (string name, QueueMode mode) {
			float start = Time.time;
			if (mode == QueueMode.PlayNow)
				plays.Clear();
			foreach (KeyValuePair<string, float> p in plays)
				start = Math.Max(start, End(p));
			plays.Add(new KeyValuePair<string, float>(name, start));
		}

		public bool isPlaying { get { return plays.Exists(p => p.Value <= Time.time && Time.time < End(p)); } }
		public bool IsPlaying (string name) { return plays.Exists(p => p.Key == name && p.Value <= Time.time && Time.time < End(p)); }
	}

	public class AudioClip : Object {
		public float length = 1f;
	}

	/// <summary>Plays nothing aloud: a sound is logged and lasts its clip's length.</summary>
	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float volume = 1f;
		float end = -1f;

		public bool isPlaying { get { return Time.time < end; } }
		public void Play () { PlayOneShot(clip); }
		public void Stop () { end = -1f; }

		public void PlayOneShot (AudioClip clip) {
			end = Math.Max(end, Time.time + clip.length);
			Debug.Log(name + " sounds " + clip.name);
		}

		public static void PlayClipAtPoint (AudioClip clip, Vector3 position) { Debug.Log("Sound " + clip.name + " at " + position); }
	}

	public class Camera : Behaviour {
		public static Camera main {
			get {
				foreach (GameObject o in Host.objects)
					if (o.tag == "MainCamera" && o.activeInHierarchy && o.GetComponent<Camera>() && o.GetComponent<Camera>().enabled)
						return o.GetComponent<Camera>();
				return null;
			}
		}
	}

	public class Sprite : Object { }
	public class Texture : Object { }
	public class Material : Object {
		public Texture mainTexture;
	}

	public class Renderer : Component {
		public bool enabled = true;
		public Material material = new Material();
	}
	public class MeshRenderer : Renderer { }
	public class SpriteRenderer : Renderer {
		public Sprite sprite;
	}

	public class TextMesh : Component {
		public string text;
	}

	public class Collider : Component {
		public bool enabled = true;
		public Vector3 center;

		/// <summary>Distance along the ray to this collider, or -1 where it misses or holds the origin.</summary>
		internal virtual float Cast (Vector3 origin, Vector3 dir) { return -1f; }

		// The ray in the collider's own space, where its transform's scale and turn are undone.
		internal void Local (ref Vector3 origin, ref Vector3 dir) {
			Quaternion back = Quaternion.Inverse(transform.rotation);
			// Only this transform's localScale is undone, not its parents', where Unity uses the
			// full world scale.
			Vector3 s = transform.localScale;
			origin = back * (origin - transform.position);
			dir = back * dir;
			origin = new Vector3(origin.x / s.x, origin.y / s.y, origin.z / s.z) - center;
			dir = new Vector3(dir.x / s.x, dir.y / s.y, dir.z / s.z);
		}
	}

	public class BoxCollider : Collider {
		public Vector3 size = Vector3.one;

		internal override float Cast (Vector3 origin, Vector3 dir) {
			Local(ref origin, ref dir);
			float[] o = { origin.x, origin.y, origin.z }, d = { dir.x, dir.y, dir.z }, h = { size.x / 2f, size.y / 2f, size.z / 2f };
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			for (int i = 0; i < 3; i++) {
				if (Math.Abs(d[i]) < 1E-9f) {
					if (Math.Abs(o[i]) > h[i])
						return -1f;
					continue;
				}
				float t1 = (-h[i] - o[i]) / d[i], t2 = (h[i] - o[i]) / d[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			return near >= 0f && near <= far ? near : -1f;
		}
	}

	public class SphereCollider : Collider {
		public float radius = 0.5f;

		internal override float Cast (Vector3 origin, Vector3 dir) {
			Local(ref origin, ref dir);
			float a = Vector3.Dot(dir, dir), b = Vector3.Dot(origin, dir), c = Vector3.Dot(origin, origin) - radius * radius;
			if (c <= 0f || b > 0f || b * b - a * c < 0f)
				return -1f;
			return (-b - (float)Math.Sqrt(b * b - a * c)) / a;
		}
	}

	public class Collision {
		public Collider collider;
		public Transform transform { get { return collider.transform; } }
	}

	public struct RaycastHit {
		public Collider collider;
		public float distance;
	}

	public static class Physics {
		/// <summary>The nearest enabled box or sphere collider of an active object along the ray, within maxDistance.</summary>
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance) {
			hit = new RaycastHit { distance = float.PositiveInfinity };
			foreach (GameObject o in Host.objects)
				if (o.activeInHierarchy)
					foreach (Component c in o.components) {
						Collider col = c as Collider;
						float d = col != null && col.enabled ? col.Cast(origin, direction.normalized) : -1f;
						if (d >= 0f && d <= maxDistance && d < hit.distance)
							hit = new RaycastHit { collider = col, distance = d };
					}
			return hit.collider != null;
		}
	}

	public class NavMeshPath {
		public Vector3[] corners = new Vector3[0];
	}

	/// <summary>Open ground: a path runs straight from the agent to the target.</summary>
	public class NavMeshAgent : Behaviour {
		public bool CalculatePath (Vector3 targetPosition, NavMeshPath path) {
			path.corners = new Vector3[] { transform.position, targetPosition };
			return true;
		}
	}

	public class SpaceAttribute : Attribute {
		public SpaceAttribute (float height) { }
	}
	public class HideInInspector : Attribute { }
	public class AddComponentMenu : Attribute {
		public AddComponentMenu (string menuName) { }
	}
}

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		public static void LoadSceneAsync (string sceneName) { Application.LoadLevel(sceneName); }
	}
}

namespace UnityEngine.UI {
	public class Text : Component {
		public string text;
	}
	public class Image : Component {
		public Sprite sprite;
	}
	public class Button : Component { }
}

namespace UnityEngine.Advertisements {
	// The ad package's namespace, which ammo_pannel names and uses nothing of.
	internal class Advertisement { }
}
