/*
 * On click, flips isPlaying and reports the new state, but only when recor has a subscriber. The
 * first value reported is true.
 */
using UnityEngine;

public class SunPlayAndStop : MonoBehaviour {

	public delegate void Record(bool isPlaying);

	public static event Record recor;

	bool isPlaying;

	void OnClick()
	{
		if (recor != null)
		{
			if(isPlaying)
				isPlaying = false;
			else
				isPlaying = true;

			recor(isPlaying);
		}
	}
}
