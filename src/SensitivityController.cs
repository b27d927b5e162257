/*
 * Turns a settings slider into a sensitivity value. Start sizes the fill line to the bar, restores
 * the bar from the "sensitivity" preference and publishes the value. While SensitivityPress
 * reports a press, a per-frame coroutine maps the bar into [min, max], publishes it through the
 * static value event and redraws the fill. On release a tap sound plays.
 */
using UnityEngine;
using System.Collections;

public class SensitivityController : MonoBehaviour 
{
	public GameObject sensitivityBar;
	public GameObject sensitivityLine;
	private bool isPress;
	public float min;
	public float max = 1;
	public AudioClip tap;
	public static float sensitivityVal = 0;
	
	public delegate void Value(float sensitivityVal);
	public static event Value value;

	void OnEnable () 
	{
		SensitivityPress.press += run;
	}

	void OnDisable () 
	{
		SensitivityPress.press -= run;
	}


	void Start () 
	{
		init();
	}

	void init()
	{
		sensitivityLine.GetComponent<UISprite>().width = sensitivityBar.GetComponent<UISprite>().width;
		loadValue();
		lineController();
	}

	void saveValue()
	{
		// Stores the raw bar position in [0, 1], so loadValue can assign it back unchanged.
		PlayerPrefs.SetFloat("sensitivity", sensitivityBar.GetComponent<UIScrollBar>().value);
	}

	void loadValue()
	{
		sensitivityBar.GetComponent<UIScrollBar>().value = PlayerPrefs.GetFloat("sensitivity");
		// Publishes the restored value at start and writes the preference back.
		valueController();
	}

	void run(bool isPressState)
	{
		isPress = isPressState;
		if (isPress)
			StartCoroutine(sensitivityController());
		else
		{
			try 
			{
				// A null clip or missing SoundBar makes Play throw; the error is only logged.
				SoundPlayer.Play(tap);
			}
			catch (System.Exception)
			{
				Debug.LogError("audio clip null");
			}
		}
	}

	IEnumerator sensitivityController()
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
		sensitivityVal = min + (max - min) * sensitivityBar.GetComponent<UIScrollBar>().value;
		if (value != null)
			value(sensitivityVal);
		// Saves on every frame while held, not only on release.
		saveValue();
	}
	
	void lineController()
	{
		sensitivityLine.GetComponent<UISprite>().fillAmount = sensitivityBar.GetComponent<UIScrollBar>().value;
	}
}
