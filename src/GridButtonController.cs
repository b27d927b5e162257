/*
 * On press-down, flips the target's active state, with the direction chosen by activeInHierarchy.
 * It plays the on or off clip when one is assigned, sets the button sprite and moves the Icon
 * child to x = -34 when on and 34 when off.
 */
using UnityEngine;

public class GridButtonController : MonoBehaviour {

	public GameObject target;

	public AudioClip onClip;
	public AudioClip offClip;

	void OnPress (bool isDown) 
	{
		if (isDown)
			controller();
	}

	void controller()
	{
		if (target.activeInHierarchy)
			disable();
		else
			enable();
	}

	void enable()
	{
		if (onClip != null)	
			SoundPlayer.Play(onClip, -1f);

		target.SetActive(true);
		GetComponent<UISprite>().spriteName = "Trigger_on";
		transform.FindChild("Icon").transform.localPosition = new Vector3	(-34, 0, 0);
	}

	void disable()
	{
		if (offClip != null)
		SoundPlayer.Play(offClip, -1f);

		target.SetActive(false);
		GetComponent<UISprite>().spriteName = "Trigger_off";
		transform.FindChild("Icon").transform.localPosition = new Vector3(34, 0, 0);
	}
}
