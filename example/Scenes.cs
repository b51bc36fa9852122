using UnityEngine;

/// <summary>
/// Builds each scene's objects and wires their fields as the scene file would. Every object starts
/// inactive; Show activates it once it is wired, as a loaded scene does.
/// </summary>
public static class Scenes {

	public static GameObject Obj (string name, Transform parent = null, string tag = "Untagged") {
		GameObject o = new GameObject (name);
		o.SetActive (false);
		o.tag = tag;
		if (parent) {
			o.transform.SetParent (parent);
		}
		return o;
	}

	public static T Add<T> (string name, Transform parent = null) where T : Component, new() {
		return Obj (name, parent).AddComponent<T> ();
	}

	public static T Show<T> (T c) where T : Component {
		c.gameObject.SetActive (true);
		return c;
	}

	public static AnimationClip Clip (Animation anim, string name, float length) {
		AnimationClip clip = new AnimationClip { name = name, length = length };
		anim.AddClip (clip, name);
		return clip;
	}

	public static AudioSource MainCamera () {
		GameObject cam = Obj ("Main Camera", null, "MainCamera");
		cam.AddComponent<Camera> ();
		return Show (cam.AddComponent<AudioSource> ());
	}

	// Intro cutscene: Tiger plays its first clip as the scene starts.
	public static ViewScene Intro () {
		MainCamera ();
		Animation tiger = Show (Add<Animation> ("Tiger"));
		Clip (tiger, "Walk", 6f);
		Clip (tiger, "Jump_Attack2", 1.5f);
		Clip (tiger, "Hiss2", 2f);
		tiger.Play ("Walk");
		ViewScene view = Add<ViewScene> ("ViewScene");
		view.Tiger = tiger.gameObject;
		view.pantherSound = new AudioClip { name = "panther", length = 2f };
		return Show (view);
	}
}
