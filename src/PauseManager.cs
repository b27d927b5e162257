/*
 * Mutes audio and freezes game time while an interstitial loads or plays, after a banner click, or
 * when the app is paused or loses focus. It restores both when an interstitial ends or the app
 * resumes or regains focus, and the object survives scene loads.
 */
using UnityEngine;
using AMEvents;

public class PauseManager : MonoBehaviour 
{
	void Awake () 
    {
        DontDestroyOnLoad(gameObject);
	}

    void OnEnable()
    {
        AMEvents.AMEvents.InterstitialLoadedEvent += Pause_On;
        Ad.Interstitial.Impression += Pause_On;
        Ad.Banner.Click += Pause_On;
        Ad.Interstitial.VideoImpression += Pause_On;
        Ad.Interstitial.Finished += Pause_Off;
        Ad.Interstitial.VideoFinished += Pause_Off;
    }

    void OnDisable()
    {
        AMEvents.AMEvents.InterstitialLoadedEvent -= Pause_On;
        Ad.Interstitial.Impression -= Pause_On;
        Ad.Banner.Click -= Pause_On;
        Ad.Interstitial.VideoImpression -= Pause_On;
        Ad.Interstitial.Finished -= Pause_Off;
        Ad.Interstitial.VideoFinished -= Pause_Off;
    }

    void OnApplicationPause(bool isPause)
    {
        if (isPause) Pause_On(); 
        else Pause_Off();
    }

    void OnApplicationFocus(bool focusStatus)
    {
        if (!focusStatus) 
            Pause_On();
        else
            Pause_Off();
    }

    void Pause_On()
    {
        print("Pause ON");
        AudioListener.volume = 0f;
        // A time scale of 0 also stops FixedUpdate and scaled WaitForSeconds waits until Pause_Off
        // sets it back to 1.
        Time.timeScale = 0f;
    }

    void Pause_Off()
    {
        print("Pause OFF");
        AudioListener.volume = 1f;
        Time.timeScale = 1f;
    }
}
