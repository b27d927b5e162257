/*
 * On click, raises the static sunController event, which SunController instances handle.
 */
using UnityEngine;

public class SunButton : MonoBehaviour {

	public delegate void SunController();
	
	public static event SunController sunController;
	
	
	void OnClick()
	{
		if (sunController != null)
			sunController();
	}
}
