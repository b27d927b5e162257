/*
 * Keeps a music AudioSource alive across scene loads and, while enabled, sets its volume from
 * MusicController's value event; Instance lazily finds a MusicPlayer in the scene.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
internal class MusicPlayer : MonoBehaviour 
{
	private static MusicPlayer instance = null;
	public static MusicPlayer Instance
	{
		get 
		{
			if (instance == null)
			{
				instance = (MusicPlayer)FindObjectOfType(typeof(MusicPlayer));
			}
			return instance;
		}
	}

	void OnEnable () 
	{
		MusicController.value += valueController;
	}
	
	void OnDisable () 
	{
		MusicController.value -= valueController;
	}


	
	void valueController(float value0)
	{
		// value0 arrives already mapped into MusicController's [min, max].
		GetComponent<AudioSource>().volume = value0;
	}


	void Awake() 
	{
		// Only the object Instance resolves to is kept across loads; any other copy returns here
		// and stays bound to its scene.
		if (Instance != this)
		{
			return;
		}
		else
		{
			DontDestroyOnLoad(gameObject);
		}
	}
	
	
	public void Play()
	{
		GetComponent<AudioSource>().Play();
	}
	
	public void Stop()
	{
		GetComponent<AudioSource>().Stop();
	}
}
