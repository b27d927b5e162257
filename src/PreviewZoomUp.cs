/*
 * Fades its TweenAlpha in on hover and out afterwards. While held, it raises press every frame and
 * otherwise notPress, so zoom speed follows the frame rate.
 */
using UnityEngine;

public class PreviewZoomUp : MonoBehaviour 
{
	public delegate void Press();
	public static event Press press;

    public delegate void NotPress();
    public static event NotPress notPress;

    private bool active;

    void OnHover(bool isHover)
    {
        if (isHover) GetComponent<TweenAlpha>().PlayForward();
        else GetComponent<TweenAlpha>().PlayReverse();
    }

	void OnPress(bool isDown)
	{		
        if(isDown) active = true;
        else active = false;
	}

    void Update()
    {
        if (active)
        {
            if (press != null) press();
        }
        else
        {
            if (notPress != null) notPress();
        }
    }
}
