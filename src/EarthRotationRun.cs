/*
 * Raises the static run event, without arguments, on each click.
 */
using UnityEngine;

public class EarthRotationRun : MonoBehaviour
{
    public delegate void Run();
    public static event Run run;

    void OnClick()
    {
        if (run != null) run();
    }
}
