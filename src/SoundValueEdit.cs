/*
 * Every frame sets the assigned AudioSource's volume to maxValue times the sound bar's value.
 */
using UnityEngine;
using System.Collections;

public class SoundValueEdit : MonoBehaviour
{
	public AudioSource audioSource;
	public GameObject soundBar;
	public float maxValue = 0.5f;
	
	void Start () 
	{
		StartCoroutine(run());
	}
	
	IEnumerator run()
	{
		while (true)
		{
			audioSource.volume = edit();
			yield return null;
		}
	}
		
	float edit()
	{
		// With maxValue 0.5 and the bar at 0.6, the volume is 0.3.
		return maxValue * soundBar.GetComponent<UIScrollBar>().value;
	}
}
