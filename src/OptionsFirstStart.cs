/*
 * Writes default settings once. GetInt returns 0 for a missing key, so the defaults are stored on
 * first run, and firstRun is set to 1 to skip this afterwards.
 */
using UnityEngine;

public class OptionsFirstStart : MonoBehaviour 
{
	void Start () 
	{
		init();
	}

	void init()
	{
		if (PlayerPrefs.GetInt("firstRun") == 0)
		{
			PlayerPrefs.SetInt("firstRun", 1);
			
			PlayerPrefs.SetFloat("sensitivity", 0);
			
			PlayerPrefs.SetFloat("rotation", 0.05f);
			
			PlayerPrefs.SetFloat("sound", 0.5f);
			
			PlayerPrefs.SetFloat("music", 0.5f);
		}
	}

}
