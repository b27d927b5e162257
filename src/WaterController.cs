/*
 * Each physics step scrolls water1's detail albedo texture along x by 0.0005. At a 0.02 s fixed
 * step, that is 0.025 units per second, applied to the renderer's own material.
 */
using UnityEngine;

public class WaterController : MonoBehaviour {

	public GameObject water1;
	public GameObject water2;

	void FixedUpdate()
	{
		level0Controller_for();
	}

	void level0Controller_for()
	{
		Vector2 offSet = water1.GetComponent<MeshRenderer>().material.GetTextureOffset("_DetailAlbedoMap");
		offSet.x = offSet.x + 0.0005f;
		water1.GetComponent<MeshRenderer>().material.SetTextureOffset("_DetailAlbedoMap", offSet);	
	}
	
	/// <summary>
	/// Scrolls water2's detail texture the opposite way by the same step.
	/// </summary>
	void level0Controller_rev()
	{
		Vector2 offSet = water2.GetComponent<MeshRenderer>().material.GetTextureOffset("_DetailAlbedoMap");
		offSet.x = offSet.x - 0.0005f;
		water2.GetComponent<MeshRenderer>().material.SetTextureOffset("_DetailAlbedoMap", offSet);	
	}
}
