/*
 * Spins its object about the local Z axis at speed degrees per second while isRun is set.
 */
using UnityEngine;

public class BuildingsRotation : MonoBehaviour
{
	public bool isRun;
	public float speed = 10f;


	void FixedUpdate () {
		rotation();	
	}


	private void rotation () {
		if(isRun){
			transform.Rotate(new Vector3(0f, 0f, 1f), Time.deltaTime * speed);
		}
	}



}
