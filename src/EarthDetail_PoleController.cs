/*
 * Each physics step turns this object so its forward axis points at the target's position.
 */
using UnityEngine;

public class EarthDetail_PoleController : MonoBehaviour 
{
	public GameObject target;

	void FixedUpdate () 
	{
		controll();
	}

	void controll()
	{
		transform.LookAt(target.transform);
	}
}
