/*
 * Repeatedly plays the ship clip on the first child's AudioSource, once at start and then after
 * each random pause between minTime and maxTime seconds.
 */
using UnityEngine;
using System.Collections;

public class SoundObjectsController : MonoBehaviour
{
	public AudioClip ship;
	public float minTime = 5;
	public float maxTime = 20;
	
	void Start () 
	{
		StartCoroutine(soundController());
	}

	IEnumerator soundController()
	{
		while (true)
		{
			// Needs a first child with an AudioSource; without one this throws and the coroutine
			// stops.
			transform.GetChild(0).GetComponent<AudioSource>().clip = ship;
			transform.GetChild(0).GetComponent<AudioSource>().Play();
			yield return new WaitForSeconds(Random.Range(minTime, maxTime)); 
		}
	}
}
