/*
 * Turns presses on the control into events. On press down it first forces rotation to stop with
 * stop(-1), then raises press(true). On release it raises only press(false).
 */
using UnityEngine;

public class EarthRotationPress : MonoBehaviour
{
    public delegate void Press(bool isPress);
    public static event Press press;

    public delegate void Stop(int isState);
    public static event Stop stop;

    void OnPress(bool isDown)
    {
        if (isDown)
        {
            if (stop != null) stop(-1);
            if (press != null) { press(true); }
        }
        else
        {
            if (press != null) { press(false); }
        }
    }
}
