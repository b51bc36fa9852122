// Stand-in for iTween, an outside tween library: a small working replacement with the calls the
// game makes. Over "time" seconds of game time it eases a value of the object to the target, once,
// looping or ping-ponging; keys are read in any case.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	public enum LoopType { none, loop, pingPong }
	/// <summary>
	/// Only two ease types exist in this stub, where iTween offers many more.
	/// </summary>
	public enum EaseType { linear, easeOutBack }

	string kind;
	Hashtable args;
	Vector3 from, to;
	float duration, elapsed;
	LoopType loop;
	EaseType ease;

	public static Hashtable Hash (params object[] pairs) {
		Hashtable h = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i < pairs.Length; i += 2)
			h[pairs[i]] = pairs[i + 1];
		return h;
	}

	public static void RotateTo (GameObject target, Hashtable args) { Launch(target, "rotate", args); }
	public static void ScaleTo (GameObject target, Hashtable args) { Launch(target, "scale", args); }
	public static void MoveTo (GameObject target, Hashtable args) { Launch(target, "position", args); }

	public static void Stop (GameObject target) {
		foreach (iTween t in Tweens(target))
			t.End();
	}

	void End () {
		Destroy(this);
		kind = null;
	}

	static iTween[] Tweens (GameObject target) {
		return target.components.FindAll(c => c is iTween && ((iTween)c).kind != null).ConvertAll(c => (iTween)c).ToArray();
	}

	// A tween of the same kind already running with the same arguments goes on; any other is replaced.
	static void Launch (GameObject target, string kind, Hashtable args) {
		foreach (iTween t in Tweens(target)) {
			if (t.kind != kind)
				continue;
			if (t.args.Count == args.Count && Same(t.args, args))
				return;
			t.End();
		}
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		tween.from = tween.Value();
		tween.to = tween.from;
		if (args.ContainsKey("position"))
			tween.to = (Vector3)args["position"];
		if (args.ContainsKey("x"))
			tween.to.x = Convert.ToSingle(args["x"]);
		if (args.ContainsKey("y"))
			tween.to.y = Convert.ToSingle(args["y"]);
		if (args.ContainsKey("z"))
			tween.to.z = Convert.ToSingle(args["z"]);
		tween.duration = args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 1f;
		tween.loop = args.ContainsKey("looptype") ? (LoopType)Enum.Parse(typeof(LoopType), args["looptype"] + string.Empty, true) : LoopType.none;
		// With no easetype key this stub eases linearly, unlike iTween, whose default ease is
		// easeOutExpo.
		tween.ease = args.ContainsKey("easetype") ? (EaseType)Enum.Parse(typeof(EaseType), args["easetype"] + string.Empty, true) : EaseType.linear;
	}

	static bool Same (Hashtable a, Hashtable b) {
		foreach (DictionaryEntry e in b)
			if (!a.ContainsKey(e.Key) || a[e.Key] + string.Empty != e.Value + string.Empty)
				return false;
		return true;
	}

	Vector3 Value () {
		if (kind == "rotate")
			return transform.eulerAngles;
		return kind == "scale" ? transform.localScale : transform.position;
	}

	void Update () {
		if (kind == null)
			return;
		elapsed += Time.deltaTime;
		float t = Math.Min(elapsed / duration, 1f);
		if (loop == LoopType.pingPong && (int)(elapsed / duration) % 2 == 1)
			t = 1f - (elapsed / duration - (int)(elapsed / duration));
		else if (loop != LoopType.none)
			t = elapsed / duration - (int)(elapsed / duration);
		if (ease == EaseType.easeOutBack) {
			t -= 1f;
			t = t * t * (2.70158f * t + 1.70158f) + 1f;
		}
		Vector3 v = from + (to - from) * t;
		if (kind == "rotate")
			transform.eulerAngles = v;
		else if (kind == "scale")
			transform.localScale = v;
		else
			transform.position = v;
		if (loop == LoopType.none && elapsed >= duration)
			End();
	}
}
