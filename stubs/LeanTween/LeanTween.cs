// Stand-in for LeanTween: the tweens the game's scripts start (move, rotate, scale, alpha), advanced frame by frame.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Only six ease types are defined here; LeanTween itself has many more, such as the sine, elastic
/// and bounce curves.
/// </summary>
public enum LeanTweenType { linear, easeInQuad, easeOutQuad, easeOutCubic, easeInBack, easeOutBack }

public class LTDescr {
	internal GameObject obj;
	internal Func<Transform, Vector3> get;
	internal Action<Transform, Vector3> set;
	internal int axis;
	internal bool angles;
	internal Vector3 from, to;
	internal float time, passed;
	internal bool started;
	internal LeanTweenType ease = LeanTweenType.linear;

	public LTDescr setEase(LeanTweenType ease) { this.ease = ease; return this; }
	public LTDescr setTime(float time) { this.time = time; return this; }

	// Reads the start value on the first frame, then moves toward the end; true when done.
	internal bool Step(float dt) {
		Transform tr = obj.transform;
		if (!started) { from = get(tr); started = true; }
		passed += dt;
		bool done = passed >= time;
		float e = done ? 1f : Ease(ease, passed / time);
		Vector3 v = get(tr);
		for (int i = 0; i < 3; i++) {
			if (axis >= 0 && axis != i) continue;
			float a = C(from, i), b = C(to, i);
			v = Put(v, i, done ? b : a + (angles ? Mathf.DeltaAngle(a, b) : b - a) * e);
		}
		set(tr, v);
		return done;
	}

	static float C(Vector3 v, int i) { return i == 0 ? v.x : i == 1 ? v.y : v.z; }
	static Vector3 Put(Vector3 v, int i, float f) {
		if (i == 0) v.x = f; else if (i == 1) v.y = f; else v.z = f;
		return v;
	}

	// Robert Penner's easing equations on t in 0..1.
	static float Ease(LeanTweenType type, float t) {
		const float s = 1.70158f;
		switch (type) {
			case LeanTweenType.easeInQuad: return t * t;
			case LeanTweenType.easeOutQuad: return -t * (t - 2f);
			case LeanTweenType.easeOutCubic: t -= 1f; return t * t * t + 1f;
			case LeanTweenType.easeInBack: return t * t * ((s + 1f) * t - s);
			case LeanTweenType.easeOutBack: t -= 1f; return t * t * ((s + 1f) * t + s) + 1f;
			default: return t;
		}
	}
}

public static class LeanTween {
	static readonly List<LTDescr> tweens = new List<LTDescr>();
	static GameObject runner;

	sealed class Runner : MonoBehaviour {
		void Update() {
			foreach (LTDescr d in tweens.ToArray())
				if (d.obj == null || d.Step(Time.deltaTime)) tweens.Remove(d);
		}
	}

	public static void cancel(GameObject gameObject) {
		if (gameObject == null) throw new ArgumentNullException("gameObject");
		tweens.RemoveAll(d => d.obj == gameObject);
	}

	public static LTDescr rotate(GameObject go, Vector3 to, float time) { return Add(go, t => t.eulerAngles, (t, v) => t.eulerAngles = v, to, time, -1, true); }
	public static LTDescr rotateLocal(GameObject go, Vector3 to, float time) { return LocalEuler(go, to, time, -1); }
	public static LTDescr rotateY(GameObject go, float to, float time) { return LocalEuler(go, new Vector3(0f, to, 0f), time, 1); }
	public static LTDescr rotateZ(GameObject go, float to, float time) { return LocalEuler(go, new Vector3(0f, 0f, to), time, 2); }
	public static LTDescr scale(GameObject go, Vector3 to, float time) { return Scale(go, to, time, -1); }
	public static LTDescr scaleX(GameObject go, float to, float time) { return Scale(go, new Vector3(to, 0f, 0f), time, 0); }
	public static LTDescr scaleZ(GameObject go, float to, float time) { return Scale(go, new Vector3(0f, 0f, to), time, 2); }
	public static LTDescr moveLocal(GameObject go, Vector3 to, float time) { return Move(go, to, time, -1); }
	public static LTDescr moveLocalX(GameObject go, float to, float time) { return Move(go, new Vector3(to, 0f, 0f), time, 0); }
	public static LTDescr moveLocalY(GameObject go, float to, float time) { return Move(go, new Vector3(0f, to, 0f), time, 1); }
	public static LTDescr moveLocalZ(GameObject go, float to, float time) { return Move(go, new Vector3(0f, 0f, to), time, 2); }
	// Alpha of the object's UIWidget, or else of its Renderer's material colour.
	public static LTDescr alpha(GameObject go, float to, float time) {
		return Add(go, t => new Vector3(TweenAlpha.Alpha(t.gameObject), 0f, 0f), (t, v) => TweenAlpha.SetAlpha(t.gameObject, v.x), new Vector3(to, 0f, 0f), time, 0, false);
	}

	static LTDescr LocalEuler(GameObject go, Vector3 to, float time, int axis) { return Add(go, t => t.localEulerAngles, (t, v) => t.localEulerAngles = v, to, time, axis, true); }
	static LTDescr Scale(GameObject go, Vector3 to, float time, int axis) { return Add(go, t => t.localScale, (t, v) => t.localScale = v, to, time, axis, false); }
	static LTDescr Move(GameObject go, Vector3 to, float time, int axis) { return Add(go, t => t.localPosition, (t, v) => t.localPosition = v, to, time, axis, false); }

	static LTDescr Add(GameObject go, Func<Transform, Vector3> get, Action<Transform, Vector3> set, Vector3 to, float time, int axis, bool angles) {
		if (runner == null) {
			runner = new GameObject("~LeanTween");
			runner.AddComponent<Runner>();
			UnityEngine.Object.DontDestroyOnLoad(runner);
		}
		LTDescr d = new LTDescr { obj = go, get = get, set = set, to = to, time = time, axis = axis, angles = angles };
		tweens.Add(d);
		return d;
	}
}
