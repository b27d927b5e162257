/*
 * Spins the assigned earth object about its local X axis at two degrees per second, scaled by
 * frame time.
 */
using UnityEngine;

public class EarthRotationManager : MonoBehaviour {
	
	public GameObject earth;

	void Update () 
	{
		rotation();
	}

	void rotation()
	{
		earth.transform.Rotate(new Vector3(1.0f, 0f, 0f), Time.deltaTime * 2.0f);
	}
}
