/*
 * Raises the static isESC event once, on the frame Escape goes down, if anyone is subscribed.
 */
using UnityEngine;

public class Esc : MonoBehaviour {

	public delegate void ESC();
	public static event ESC isESC;
	
	void Update () 
	{
		if (Input.GetKeyDown(KeyCode.Escape) && isESC != null)
			isESC();
	}
}
