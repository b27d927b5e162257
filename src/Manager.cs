/*
 * Counts app launches in PlayerPrefs. Once the count exceeds runCount, and only while rating is
 * not marked complete, it waits timeRun minutes before logging a rate prompt. UserFeedBack takes a
 * numeric string: 1 marks rating complete, which stops later counting, and opens the store page; 2
 * stores -1 under the rate key.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Manager : MonoBehaviour {
    private int mRate;
    private static string RATE = "rate";

	[Header("Количество запусков до появления сообщения:")]
    public int runCount = 2;

    [Header("Время ожидания до появления сообщения после запуска (Минут):")]
    public float timeRun = 2.0f;


    // Use this for initialization
    void Start()
    {                
        if (PlayerPrefs.HasKey(RATE))
        {
            mRate = PlayerPrefs.GetInt(RATE); 
        }
        else
        {
            PlayerPrefs.SetInt(RATE, mRate);
        }
        runCountController();
    }

    void runCountController() {
        if (PlayerPrefs.GetInt("RateUsComplete") == 0)
        {
            // GetInt returns 0 for a missing key, so the first launch counts as 1; with runCount
            // at 2, the wait starts on the third launch.
            int count = PlayerPrefs.GetInt("runCount");
            count++;
            PlayerPrefs.SetInt("runCount", count);
            if (count > runCount)
            {
                StartCoroutine(run());
            }
        }
    }

    void rateUsComplete()
    {
        PlayerPrefs.SetInt("RateUsComplete", 1);
    }

    IEnumerator run() {
        // timeRun is in minutes, so 2.0 waits 120 seconds.
        yield return new WaitForSeconds(timeRun * 60);
        print("Rate Us run");
    }

    public void UserFeedBack(string id)
    {
        Debug.Log("Unity id:" + id);
        int val = 0;
        // Non-numeric ids and values other than 1 and 2 change nothing.
        if (Int32.TryParse(id, out val))
        {
            switch (val)
            {
                case 1:
                    rateUsComplete();
                    Application.OpenURL("itms-apps://itunes.apple.com/app/id000000000");
                    break;
                case 2:
                    mRate = -1;
                    PlayerPrefs.SetInt(RATE, mRate);
                    break;
            }
        }
    }
}
