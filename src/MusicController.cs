/*
 * Turns a settings slider into the music level. Start matches the fill line's width to the bar,
 * restores the saved level and draws the fill. MusicPress's static press event starts a per-frame
 * coroutine that maps the bar into [min, max], publishes it through the static value event and
 * saves it. This continues until release, when a tap sound plays.
 */
using UnityEngine;
using System.Collections;

public class MusicController : MonoBehaviour 
{
	public GameObject musicBar;
	public GameObject musicLine;
	private bool isPress;
	public float min;
	public float max = 1;
	public AudioClip tap;
	public static float musicVal = 0;

	public delegate void Value(float musicVal);
	public static event Value value;

	void OnEnable () 
	{
		MusicPress.press += run;
	}

	void OnDisable () 
	{
		MusicPress.press -= run;
	}
	
	void Start () 
	{
		init();
	}


	void init()
	{
		musicLine.GetComponent<UISprite>().width = musicBar.GetComponent<UISprite>().width;
		// loadValue fires value once, so for objects present at scene load, listeners subscribed
		// in OnEnable such as MusicPlayer get the saved level at start.
		loadValue();
		lineController();
	}

	void saveValue()
	{
		PlayerPrefs.SetFloat("music", musicVal);
	}

	void loadValue()
	{
		// The saved value is already mapped into [min, max]; PlayerPrefs returns 0 when the key is
		// missing, so the slider starts at its low end on first launch.
		musicBar.GetComponent<UIScrollBar>().value = Mathf.InverseLerp(min, max, PlayerPrefs.GetFloat("music"));
		// InverseLerp clamps to [0, 1], so a saved value outside [min, max] lands at an end. With
		// min 0.2, max 1 and a saved 0.6, the bar is set to 0.5.
		musicVal = musicBar.GetComponent<UIScrollBar>().value;
		// Fires the event and writes the same level back: 0.2 + 0.8 × 0.5 = 0.6.
		valueController();
	}

	void run(bool isPressState)
	{
		isPress = isPressState;
		if (isPress)
			StartCoroutine(musicController());
		else 
		{
			// SoundPlayer.Play throws on a null clip or a missing SoundBar object; the failure is
			// only logged.
			try
			{
				SoundPlayer.Play(tap);
			}
			catch (System.Exception)
			{
				Debug.LogError("audio clip null");
			}
		}
	}

	IEnumerator musicController()
	{
		// Ends on the first frame after release sets isPress false.
		while (isPress)
		{
			valueController();
			lineController();
			yield return null;
		}
	}

	void valueController()
	{
		float modeVal = min + (max - min) * musicBar.GetComponent<UIScrollBar>().value;
		musicVal = modeVal;
		if (value != null)
			value(musicVal);
		saveValue();
	}

	void lineController()
	{
		musicLine.GetComponent<UISprite>().fillAmount = musicBar.GetComponent<UIScrollBar>().value;
	}
}
