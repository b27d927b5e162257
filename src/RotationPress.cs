/*
 * Forwards the UI press-down and release messages as the static press event, raised only when it
 * has subscribers.
 */
using UnityEngine;

public class RotationPress : MonoBehaviour 
{
	public delegate void Press(bool isPress);
	public static event Press press;

	void OnPress (bool isPress) 
	{
		if (isPress)
		{
			if (press != null)
				press(true);
		}
		else if (press != null) 
			press(false);
	}
}
