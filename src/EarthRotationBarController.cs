/*
 * Keeps a fill line in step with a scroll bar. At start the line sprite is sized to the bar's
 * width, and a coroutine then copies the bar's value into the line's fill amount every frame. The
 * static press event plays a tap sound when a press is released.
 */
using System;
using System.Collections;
using UnityEngine;

public class EarthRotationBarController : MonoBehaviour
{

    public GameObject rotationBar, rotationLine;
    bool isPress;
    public float min, max = 1f;
    public AudioClip tap;
    void OnEnable()
    {
        EarthRotationPress.press += soundRun;
    }
    void OnDisable()
    {
        EarthRotationPress.press -= soundRun;
    }

    void Start()
    {
        init();
        StartCoroutine(run());   
    }

    void init()
    {  
        rotationLine.GetComponent<UISprite>().width = rotationBar.GetComponent<UISprite>().width;
        lineController();
    }

    IEnumerator run()
    {
        while (true)
        {
            lineController(); yield return null;
        }
    }

    void soundRun(bool isPressState)
    {
        // Only a release (false) plays the clip, and any exception from SoundPlayer.Play is logged
        // rather than thrown.
        if (!isPressState) try { SoundPlayer.Play(tap, -1); } catch (Exception) { Debug.LogError("audio clip null"); }
    }

    void lineController()
    {
        
        rotationLine.GetComponent<UISprite>().fillAmount = rotationBar.GetComponent<UIScrollBar>().value;

    }

    
}
