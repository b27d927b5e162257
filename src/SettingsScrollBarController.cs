/*
 * Keeps three slider fill lines, for music, sensitivity and rotation, in step with their scroll
 * bars. Start first sizes each line to its bar's width, then starts a coroutine that copies each
 * bar's value into its line's fillAmount every frame. It neither reads nor writes preferences.
 */
using UnityEngine;
using System.Collections;

public class SettingsScrollBarController : MonoBehaviour 
{
	public GameObject musicBar;
	public GameObject musicLine;
	public static float musicVal = 0;
	private float musicValOld;
	
	public GameObject sensitivityBar;
	public GameObject sensitivityLine;
	public static float sensitivityVal = 0;
	private float sensitivityValOld;
	
	public GameObject rotationBar;
	public GameObject rotationLine;
	public static float rotationVal = 0;
	
	private float rotationValOld;

	private bool isPressSound;
	
	void Start () 
	{
		init();
		StartCoroutine(controller());
	}

	void init()
	{
		musicLine.GetComponent<UISprite>().width = musicBar.GetComponent<UISprite>().width;
		sensitivityLine.GetComponent<UISprite>().width = sensitivityBar.GetComponent<UISprite>().width;
		rotationLine.GetComponent<UISprite>().width = rotationBar.GetComponent<UISprite>().width;
	}
	
	IEnumerator controller()
	{
		// Runs until the object is disabled or destroyed, since nothing breaks the loop.
		while (true)
		{
			musicLine.GetComponent<UISprite>().fillAmount = musicBar.GetComponent<UIScrollBar>().value;
			sensitivityLine.GetComponent<UISprite>().fillAmount = sensitivityBar.GetComponent<UIScrollBar>().value;
			rotationLine.GetComponent<UISprite>().fillAmount = rotationBar.GetComponent<UIScrollBar>().value;
			yield return null;
		}
	}
}
