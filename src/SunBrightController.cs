/*
 * Each frame, maps the scroll bar's 0 to 1 value linearly onto both suns' intensity. With the
 * defaults, 0.5 gives 0.5 + 0.5 × 0.5 = 0.75.
 */
using UnityEngine;

public class SunBrightController : MonoBehaviour {

	public GameObject sunStatic;
	public GameObject sunDynamic;
	public GameObject scrollBar;
	
	public float maxValue = 1.0f;
	public float minValue = 0.5f;

	void Update () 
	{
		controller();
	}

	void controller()
	{
		float bright = minValue + (maxValue - minValue) * scrollBar.GetComponent<UIScrollBar>().value;
		
		sunStatic.GetComponent<Light>().intensity = bright;
		sunDynamic.GetComponent<Light>().intensity = bright;
	}
}
