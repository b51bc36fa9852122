using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts on a fresh engine: no objects, time 0, empty PlayerPrefs, billing unpaid.
/// </summary>
public class Fresh {

	public Fresh () {
		Host.Reset ();
		AppStore.PayForTest (false);
	}

	public static void Run (float seconds, float dt = 0.05f) {
		for (float t = 0f; t < seconds - 0.0001f; t += dt) {
			Host.Step (dt);
		}
	}
}
