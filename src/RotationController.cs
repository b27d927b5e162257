/*
 * Turns a settings slider into a rotation value and an "xN" speed label. Start sizes the fill
 * line, restores the bar from the "rotation" preference, publishes the value and draws the fill
 * and label. While RotationPress reports a press, a per-frame coroutine updates value, fill and
 * label. On release it saves the raw bar position once and plays a tap sound.
 */
using System;
using UnityEngine;
using System.Collections;
public class RotationController : MonoBehaviour 
{
	public GameObject rotationBar;
	public GameObject rotationLine;
	public GameObject thisSpeedLabel;
	private bool isPress;
	public float countX = 6;
	public float min;
	public float max = 1;
	
	public AudioClip tap;
	public static float rotationVal = 0;
	
	public delegate void Value(float rotationVal);
	public static event Value value;
	
	void OnEnable () 
	{
		RotationPress.press += run;
	}
	
	void OnDisable () 
	{
		RotationPress.press -= run;
	}
	
	
	void Start () 
	{
		init();
	}
	
	void init()
	{
		rotationLine.GetComponent<UISprite>().width = rotationBar.GetComponent<UISprite>().width;
		loadValue();
		lineController();
		
		speedState();
	}
	
	void saveValue()
	{
		// Stores the bar position in [0, 1], not the mapped rotationVal, so loadValue can assign
		// it back directly.
		PlayerPrefs.SetFloat("rotation", rotationBar.GetComponent<UIScrollBar>().value);
	}
	
	void loadValue()
	{
		rotationBar.GetComponent<UIScrollBar>().value = PlayerPrefs.GetFloat("rotation");
		// Publishes the restored level at start for listeners subscribed in OnEnable.
		valueController();
	}
	
	void run(bool isPressState)
	{
		isPress = isPressState;
		if (isPress)
			StartCoroutine(rotationController());
		else
		{
			// Play failures such as a null clip are only logged.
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
	
	void speedState()
	{
		string str = String.Empty;
		// Dividing by 1 / countX multiplies by countX, and the cast truncates. With countX 6, a
		// bar at 0.4 gives 2, shown as "x3", and a bar at 0 shows "x1".
		int val = (int) ( rotationBar.GetComponent<UIScrollBar>().value / (1 / countX));
		// val is already whole, so Ceil leaves it unchanged.
		val = (int) Mathf.Ceil(val);
		val ++;
		thisSpeedLabel.GetComponent<UILabel>().text = "x" + val;
	}
	
	IEnumerator rotationController()
	{
		while (isPress)
		{	
			valueController();
			lineController();
			speedState();
			yield return null;
		}
		// Reached only after release, so the preference is written once per drag.
		saveValue();
	}
	
	void valueController()
	{
		rotationVal = min + (max - min) * rotationBar.GetComponent<UIScrollBar>().value;
		if (value != null)
			value(rotationVal);
	}
	
	void lineController()
	{
		rotationLine.GetComponent<UISprite>().fillAmount = rotationBar.GetComponent<UIScrollBar>().value;
	}
}
