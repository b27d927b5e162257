/*
 * Start restores this object's scroll bar from the "music" preference. Every frame after that, it
 * publishes min + (max − min) × value through the static value event and writes the raw bar value
 * back to that preference.
 */
using UnityEngine;

public class MusicValueController : MonoBehaviour 
{
	public delegate void Value(float val);
	public static event Value value;

	public float max = 1;
	public float min;

	void Start () 
	{
		init();
	}

	void init()
	{
		GetComponent<UIScrollBar>().value = PlayerPrefs.GetFloat("music");
	}

	void save()
	{
		PlayerPrefs.SetFloat("music", GetComponent<UIScrollBar>().value);
	}

	void Update () 
	{
		controller();
		save();
	}

	void controller()
	{
		// With min 0 and max 1, the bar value passes through unchanged.
		float modeVal = min + (max - min) * GetComponent<UIScrollBar>().value;
		if (value != null)
			value(modeVal);
	}
}
