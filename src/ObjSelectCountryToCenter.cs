/*
 * Every frame, turns this object so its forward axis points at the target.
 */
using UnityEngine;

public class ObjSelectCountryToCenter : MonoBehaviour {

	public GameObject target;

	void Update () 
	{
		transform.LookAt(target.transform);
	}
}
