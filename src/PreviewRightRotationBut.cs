/*
 * Turns the press message into static events: pressRight when the button goes down and
 * notPressRight when it is released.
 */
using UnityEngine;

public class PreviewRightRotationBut : MonoBehaviour 
{
	public delegate void PressRight();
    public static event PressRight pressRight;

    public delegate void NotPressRight();
    public static event NotPressRight notPressRight;

	void OnPress(bool isDown)
	{
        if (isDown)
        {
            if (pressRight != null) pressRight();
        }
        else
        {
            if (notPressRight != null) notPressRight();
        }
	}
}
