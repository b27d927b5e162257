/*
 * Forwards this object's UI press, click and hover messages to static events that other scripts
 * subscribe to. A press-down also raises recor with -1; a release raises only press(false).
 */
using UnityEngine;

public class GUI_Detected : MonoBehaviour {

	public delegate void Press(bool isState);
	public delegate void Click();
	public delegate void Hover(bool isState);
	public delegate void Record(int isPlaying);

	public static event Press press;
	public static event Click click;
	public static event Hover hover;
	public static event Record recor;
	

	void OnPress(bool isDown)
	{
		if (isDown)
		{
			if (press != null)
				press(true);
			if (recor != null)
				recor(-1);
		}
		else
		{
			if (press != null)
				press(false);
		}
	}
		
	void OnClick()
	{
		if (click != null)
			click();
	}
		
	void OnHover(bool isHover)
	{
		if (isHover)
		{
			if (hover != null)
				hover(true);
		}
		else
		{
			if (hover != null)
				hover(false);
		}
	}
}
