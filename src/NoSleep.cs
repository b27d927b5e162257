/*
 * From this object's Start onward, keeps the screen from dimming or sleeping.
 */
using UnityEngine;

public class NoSleep : MonoBehaviour {
	
	void Start () 
	{
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}
}
