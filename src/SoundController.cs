/*
 * Turns a settings slider into the effects volume. Start collects the scene's AudioSources, sizes
 * the fill line and restores the bar from the saved level. While SoundPress reports a press, a
 * per-frame coroutine maps the bar into [min, max] and sets that volume on every collected source
 * not on an object named "MusicPlayer". It also saves that volume, and release plays a tap sound.
 */
using System;
using UnityEngine;
using System.Collections;

public class SoundController : MonoBehaviour 
{
	public GameObject soundBar;
	public GameObject soundLine;
	private bool isPress;
	public float min;
	public float max = 1;
	private AudioSource[] listAudioSource;

	public AudioClip tap;
	public static float soundVal = 0;

	void OnEnable () 
	{
		SoundPress.press += run;
	}

	void OnDisable () 
	{
		SoundPress.press -= run;
	}


	void Start () 
	{
		init();
	}

	void init()
	{
		// Collected once, so sources created later, such as SoundPlayer's temporary ones, are not
		// adjusted here.
		listAudioSource = FindObjectsOfType<AudioSource>();
		soundLine.GetComponent<UISprite>().width = soundBar.GetComponent<UISprite>().width;
		loadValue();
		lineController();
	}

	void saveValue()
	{
		PlayerPrefs.SetFloat("sound", soundVal);
	}

	void loadValue()
	{
		// The saved value is already mapped into [min, max]; the slider is set back to its place in
		// that range.
		soundVal = PlayerPrefs.GetFloat("sound");
		// Only the slider and soundVal are restored; source volumes change on the first drag. With
		// min 0, max 0.5 and a saved 0.25, the bar is set to 0.5.
		soundBar.GetComponent<UIScrollBar>().value = Mathf.InverseLerp(min, max, soundVal);
	}

	void run(bool isPressState)
	{
		isPress = isPressState;
		if (isPress)
			StartCoroutine(soundController());
		else
		{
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

	IEnumerator soundController()
	{
		while (isPress)
		{
			valueController();
			lineController();
			yield return null;
		}
	}

	void valueController()
	{
		float modeVal = min + (max - min) * soundBar.GetComponent<UIScrollBar>().value;
		soundVal = modeVal;

		for (int i = 0; i < listAudioSource.Length; i++) 
		{
			// Matched by object name, so the music object keeps its own level only while it is
			// named exactly this.
			if (listAudioSource[i].gameObject.name != "MusicPlayer")
				listAudioSource[i].volume = modeVal;
		}
		// Saved every frame while held.
		saveValue();
	}

	void lineController()
	{
		soundLine.GetComponent<UISprite>().fillAmount = soundBar.GetComponent<UIScrollBar>().value;
	}
}
