/*
 * Records whether the pointer is over this area and raises isHover or isNotHover on every physics
 * step, not only when the state changes.
 */
using UnityEngine;

public class PreviewOnHoverArea : MonoBehaviour
{
    public delegate void IsHover();
    public static event IsHover isHover;

    public delegate void IsNotHover();
    public static event IsNotHover isNotHover;

    private bool isHoverOn_;

    void FixedUpdate()
    {
        
        if (isHoverOn_)
        {
            if (isHover != null) isHover();
        }
        else
        {
            if (isNotHover != null) isNotHover();
        }        
    }

    void OnHover(bool isHover)
    {
        if (isHover) isHoverOn_ = true;
        else isHoverOn_ = false;
    }
}
