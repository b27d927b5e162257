/*
 * On click, raises the static press event when there is a subscriber.
 */
using UnityEngine;

public class SettingsBut : MonoBehaviour {

	public delegate void Press();
	
	public static event Press press;

	void OnClick()
	{
		if (press != null)
			press();
	}
}
