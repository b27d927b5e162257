// Stand-in for NGUI: the widgets, scroll bar, input, grid, scroll view and tweens that the game's scripts use.
using UnityEngine;

public class UIWidget : MonoBehaviour {
	public enum AspectRatioSource { Free, BasedOnWidth, BasedOnHeight }
	public Color color = new Color(1f, 1f, 1f, 1f);
	public int width = 100;
	public int height = 100;
	public AspectRatioSource keepAspectRatio = AspectRatioSource.Free;
	public float alpha { get { return color.a; } set { color.a = value; } }
}

public class UISprite : UIWidget {
	public string spriteName;
	public float fillAmount = 1f;
	public bool invert;
}

public class UILabel : UIWidget {
	public string text = "";
	public int fontSize = 16;
}

public class UIScrollBar : MonoBehaviour {
	float mValue;
	/// <summary>
	/// This setter only clamps the value to 0..1 and stores it; NGUI's scroll bar also redraws
	/// itself and calls its onChange listeners.
	/// </summary>
	public float value { get { return mValue; } set { mValue = Mathf.Clamp01(value); } }
}

public class UIInput : MonoBehaviour {
	// Set by the host while the input has focus.
	public bool isSelected;
	string mValue = "";
	public string value {
		get { return mValue; }
		set {
			mValue = value ?? "";
			UILabel label = GetComponent<UILabel>();
			if (label != null) label.text = mValue;
		}
	}
}

public class UIGrid : MonoBehaviour {
	public float cellHeight = 100f;
	void OnEnable() { Reposition(); }
	/// <summary>
	/// Stacks the active children in one column, cellHeight apart, in child order; NGUI's grid also
	/// uses cellWidth, arrangement, sorting and maxPerLine.
	/// </summary>
	public void Reposition() {
		int n = 0;
		for (int i = 0; i < transform.childCount; i++) {
			Transform t = transform.GetChild(i);
			if (t.gameObject.activeSelf) t.localPosition = new Vector3(0f, 0f - cellHeight * n++, 0f);
		}
	}
}

public class UIScrollView : MonoBehaviour {
	/// <summary>
	/// Counts the ResetPosition calls; NGUI's scroll view has no such field.
	/// </summary>
	public int resets;
	Vector3 start;
	bool hasStart;
	void Awake() { Remember(); }
	void Remember() { if (!hasStart) { start = transform.localPosition; hasStart = true; } }
	// Scrolls back to the start: the content returns to where it was when the view woke up.
	public void ResetPosition() { Remember(); transform.localPosition = start; resets++; }
}

public abstract class UITweener : MonoBehaviour {
	public float duration = 1f;
	public float tweenFactor;
	bool forward = true;
	public void PlayForward() { Play(true); }
	public void PlayReverse() { Play(false); }
	void Play(bool fwd) {
		forward = fwd;
		if (duration > 0f) { enabled = true; return; }
		tweenFactor = fwd ? 1f : 0f;
		Sample(tweenFactor);
		enabled = false;
	}
	protected void Update() {
		float step = duration > 0f ? Time.deltaTime / duration : 1f;
		tweenFactor = Mathf.Clamp01(tweenFactor + (forward ? step : -step));
		Sample(tweenFactor);
		if (tweenFactor == (forward ? 1f : 0f)) enabled = false;
	}
	protected abstract void Sample(float factor);
}

public class TweenAlpha : UITweener {
	public float from = 1f;
	public float to = 1f;
	public float value { get { return Alpha(gameObject); } set { SetAlpha(gameObject, value); } }
	protected override void Sample(float factor) { value = Mathf.Lerp(from, to, factor); }
	// The alpha of the object's UIWidget, or else of its Renderer's material colour.
	internal static float Alpha(GameObject go) {
		UIWidget w = go.GetComponent<UIWidget>();
		if (w != null) return w.alpha;
		Material m = RendererMaterial(go);
		return m != null ? m.color.a : 1f;
	}
	internal static void SetAlpha(GameObject go, float a) {
		UIWidget w = go.GetComponent<UIWidget>();
		if (w != null) { w.alpha = a; return; }
		Material m = RendererMaterial(go);
		if (m == null) return;
		Color c = m.color;
		c.a = a;
		m.color = c;
	}
	static Material RendererMaterial(GameObject go) {
		Renderer r = go.GetComponent<Renderer>();
		return r != null ? r.material : null;
	}
}

public class TweenScale : UITweener {
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;
	protected override void Sample(float factor) { transform.localScale = Vector3.Lerp(from, to, factor); }
}
