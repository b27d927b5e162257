/*
 * On start, loads the ZH or EN Notification text asset and splits it into one list entry per line.
 * This runs only while the pushShow preference reads 0, which includes a missing key, and that
 * preference is set to 1 first, so the load happens once.
 */
using UnityEngine;
using System.Collections.Generic;

public class PushNotificationsIOS : MonoBehaviour
{
    public string currentMessage;
    public bool test = false;

    private int countRun = 5;
    private List<string> list = new List<string>();
    public int Hours = 12;
    int Seconds = 5;

    void Start()
    {
        run();
    }

    void run()
    {
        if (PlayerPrefs.GetInt("pushShow") == 0)
        {
            PlayerPrefs.SetInt("pushShow", 1);
            list.Clear();
            currentMessage = null;
            TextAsset file;
            if (Words.GetLocalization() == "ZH")
                file = Resources.Load("Notification/ZH") as TextAsset;
            else
                file = Resources.Load("Notification/EN") as TextAsset;
            string[] arrRus = file.text.Split('\n');
            list.AddRange(arrRus);
        }
    }

    void inv()
    {
    }
}
