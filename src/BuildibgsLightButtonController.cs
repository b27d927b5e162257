/*
 * Toggles a lighting state on each button press. It flips the emission colour on every child
 * renderer of target between a grey glow and black, plays the matching clip, and swaps the button
 * sprite and icon position.
 */
using UnityEngine;

public class BuildibgsLightButtonController : MonoBehaviour {

	public GameObject target;
	public AudioClip onClip;
	public AudioClip offClip;

	/// <summary>
	/// Starts true, so the first press runs disable.
	/// </summary>
	private bool isEnable = true;


	void OnPress (bool isDown) {
		// Acts only on press-down, so releasing the button does not toggle it back.
		if(isDown){
			controller();
		}
	}

	private void controller () {
		if(isEnable){
			disable();
			isEnable = false;
		} else {
			enable();
			isEnable = true;
		}
	}
	
	private void enable () {
		if(onClip != null){
			SoundPlayer.Play(onClip, -1);
		}
		for(int i=0; i<target.transform.childCount; i++){
			target.transform.GetChild(i).GetComponent<MeshRenderer>().material.SetColor("_Emission", new Color(0.23529411764705882f, 0.23529411764705882f, 0.23529411764705882f, 0));
		}
		GetComponent<UISprite>().spriteName = "Trigger_on";
		// The icon sits at x -34 when on and +34 when off, moving it from one side of the switch
		// to the other.
		transform.FindChild("Icon").transform.localPosition = new Vector3(-34, 0, 0);
	}

	private void disable () {
		if(offClip != null){
			SoundPlayer.Play(offClip, -1);
		}
		for(int i=0; i<target.transform.childCount; i++){
			target.transform.GetChild(i).GetComponent<MeshRenderer>().material.SetColor("_Emission", new Color(0, 0, 0, 0));
		}
		GetComponent<UISprite>().spriteName = "Trigger_off";
		transform.FindChild("Icon").transform.localPosition = new Vector3(34, 0, 0);
	}


}
