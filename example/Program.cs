using System;
using UnityEngine;

/// <summary>
/// Plays the host's part for each scene: builds it, steps frames, taps what a player would and
/// prints what the scripts show.
/// </summary>
public static class Program {

	static void Title (string title) {
		Host.Reset ();
		Console.WriteLine ();
		Console.WriteLine ("== " + title);
	}

	static void Say (string line) {
		Console.WriteLine (string.Format (System.Globalization.CultureInfo.InvariantCulture, "[{0,5:F2}s] {1}", Time.time, line));
	}

	static void Intro () {
		Title ("Intro cutscene");
		ViewScene view = Scenes.Intro ();
		Animation tiger = view.Tiger.GetComponent<Animation> ();
		string playing = null;
		while (Host.scenesAsked.Count == 0) {
			Host.Step (0.1f);
			string now = tiger.IsPlaying ("Walk") ? "Walk" : tiger.IsPlaying ("Jump_Attack2") ? "Jump_Attack2" : tiger.IsPlaying ("Hiss2") ? "Hiss2" : "nothing";
			if (now != playing) {
				Say ("Tiger plays " + now);
			}
			playing = now;
		}
	}

	public static void Main () {
		Intro ();
	}
}
