/*
 * While enabled, listens to SunButton's event and switches between the static and dynamic sun. It
 * keeps one of them active, sets the button sprite to match and plays a clip for each direction.
 */
using UnityEngine;

public class SunController : MonoBehaviour {

	public GameObject SunStatic;
	public GameObject SunDynamic;

	public AudioClip onClip;
	public AudioClip offClip;

	public GameObject button;

	void OnEnable () 
	{
		// Subscribing here and removing the handler in OnDisable stops a disabled controller from
		// still reacting.
		SunButton.sunController += controller;
	}

	void OnDisable()
	{
		SunButton.sunController -= controller;
	}

	void controller()
	{
		if (SunStatic.activeInHierarchy)
			staticDisable();
		else
			staticEnable();
	}

	void staticEnable()
	{
		if (onClip != null)
			SoundPlayer.Play(onClip, -1f);

		SunDynamic.SetActive(false);
		SunStatic.SetActive(true);

		button.GetComponent<UISprite>().spriteName = "Earth_SunLight";
	}

	void staticDisable()
	{
		if (offClip != null)
			SoundPlayer.Play(offClip, -1f);

		SunStatic.SetActive(false);
		SunDynamic.SetActive(true);

		button.GetComponent<UISprite>().spriteName = "Earth_SpotLight";
	}
}
