/*
 * Survives scene loads and waits 60 seconds, then 120 once an interstitial has been shown. After
 * each wait it shows an interstitial only if one is loaded and earth_detail is the active scene.
 */
using System.Collections;
using UnityEngine;

public class FS : MonoBehaviour 
{
	int countRun;
	void Awake() 
    {
        DontDestroyOnLoad(gameObject);
		StartCoroutine(run());
	}
	
	IEnumerator run()
	{
		float time = 60;
		while (true)
		{
			if (countRun == 0)
				time = 60;
			else
				time = 120;

			yield return new WaitForSeconds(time);
			if (AMEvents.Ad.Interstitial.IsInterstitialLoaded() && Application.loadedLevelName == "earth_detail")
			{
				AMEvents.Ad.Interstitial.ShowInterstitial();
				countRun ++;
			}
			print("FS");
		}		
	}
}
