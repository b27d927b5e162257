/*
 * On a click, loads the next scene in the cycle earth_detail → tutorial → earth_detail_vr, with
 * any other scene going to earth_detail.
 */
using UnityEngine;

public class SelectModeVR : MonoBehaviour
{
	bool isBlockClick;

	void Start()
	{
		isBlockClick = false;
	}
	
	void OnClick ()
	{
		loadScene();
	}

	void loadScene()
	{
		// The flag ignores further clicks while the load is pending; a fresh instance's Start
		// clears it.
		if (!isBlockClick)
		{
			isBlockClick = true;
			if (Application.loadedLevelName == "earth_detail")
			{
				Application.LoadLevel("tutorial");
			}
			else if (Application.loadedLevelName == "tutorial")
			{
				Application.LoadLevel("earth_detail_vr");
			}
			else
			{
				Application.LoadLevel("earth_detail");
			}
		}
	}
}
