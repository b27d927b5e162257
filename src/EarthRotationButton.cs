/*
 * Raises the static earthRotation event, without arguments, on each click.
 */
using UnityEngine;

public class EarthRotationButton : MonoBehaviour
{
    public delegate void EarthRotation();
    public static event EarthRotation earthRotation;

    void OnClick()
    {
        if (earthRotation != null) earthRotation();
    }
}
