/*
 * Polls whether hostPing is reachable, without end. Each round starts a Ping and checks it every
 * 0.1 s for about two seconds. It then raises intReach with true if the ping finished in time and
 * false otherwise, and waits one second before the next round.
 */
using System.Collections;
using UnityEngine;

public class InternetChecker : MonoBehaviour
{
    public delegate void InternetReachability (bool internet);
    public static event InternetReachability intReach;
    public string hostPing = "8.8.8.8";

	void Start () 
    {
        StartCoroutine(pingStatus());
    }

    IEnumerator pingStatus()
    {
        while (true)
        {
            Ping ping = new Ping(hostPing);
            float k = 0;
            while (!ping.isDone)
            {
                yield return new WaitForSeconds(0.1f);
                k += 0.1f;
                if (k > 2) {k = 2; break;}
            }
            if (k < 2)
            {
                if (intReach != null) intReach(true);
            }
            else
            {
                if (intReach != null) intReach(false);
            }
            yield return new WaitForSeconds(1);
        }
    }
}
