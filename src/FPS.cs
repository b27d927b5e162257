/*
 * Computes frames per second each frame as 1 / deltaTime and writes it, truncated, to the label
 * every half second. For example, 0.0167 s gives 59.
 */
using UnityEngine;
using System.Collections;

public class FPS : MonoBehaviour {

	float fps;

	void Start () 
	{
		StartCoroutine(labelController());
	}
	void Update () 
	{
		fps = 1 / Time.deltaTime;	
	}

	IEnumerator labelController()
	{
		while(true)
		{
			GetComponent<UILabel>().text = "FPS: " + (int)fps;
			yield return new WaitForSeconds(0.5f);
		}

	}
}
