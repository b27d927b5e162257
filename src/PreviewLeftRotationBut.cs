/*
 * Turns the press message into static events: pressLeft when the button goes down and notPressLeft
 * when it is released.
 */
using UnityEngine;

public class PreviewLeftRotationBut : MonoBehaviour
{
    public delegate void PressLeft();
    public static event PressLeft pressLeft;

    public delegate void NotPressLeft();
    public static event NotPressLeft notPressLeft;

    void OnPress(bool isDown)
    {
        if (isDown)
        {
            if (pressLeft != null) pressLeft();
        }
        else
        {
            if (notPressLeft != null) notPressLeft();
        }
    }
}
