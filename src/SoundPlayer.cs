/*
 * Plays a clip once on a temporary object, at a level read from the object named "SoundBar", and
 * returns its AudioSource.
 */
using System;
using UnityEngine;

public class SoundPlayer : MonoBehaviour
{
	public static float volume = 1;

	public static AudioSource Play(AudioClip clip, float volume0 = -1f)
	{
		
		if (volume0 == -1f)
		{
			// With the default -1, the bar value is used as the volume directly.
			volume = GameObject.Find("SoundBar").GetComponent<UIScrollBar>().value;
		}
		else
		{
			volume = GameObject.Find("SoundBar").GetComponent<UIScrollBar>().value;
			// Any other volume0 divides the bar value: a bar at 0.6 with volume0 2 gives 0.3.
			volume /= volume0;
		}
		GameObject soundPlayer = new GameObject("SoundPlayer");
		AudioSource audioSource = soundPlayer.AddComponent<AudioSource>();
		audioSource.clip = clip;
		audioSource.volume = volume;
		audioSource.Play();
		// The temporary object is destroyed once the clip's length has passed; a null clip throws
		// here.
		UnityEngine.Object.Destroy(soundPlayer, clip.length);
		return audioSource;
	}
}
