/*
 * Raises the static recor event with 0 on each click.
 */
using UnityEngine;

public class EarthPlayAndStop : MonoBehaviour
{
    public delegate void Record(int isPlaying);
    public static event Record recor;

    void OnClick()
    {
        if (recor != null) recor(0);
    }
}
