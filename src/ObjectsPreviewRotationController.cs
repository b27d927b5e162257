using UnityEngine;

/// <summary>
/// Turns the preview objects about their vertical axis: with the left/right buttons held, or by
/// dragging the mouse over the preview area. A shown flag (blockOnFlag) is not turned.
/// </summary>
public class ObjectsPreviewRotationController : MonoBehaviour
{
    public GameObject target;
    // Degrees a second while a button is held.
    public float speed = 90f;
    // Degrees a frame per unit of "Mouse X" while dragging.
    public float mouseSpeed = 5f;
    public bool blockOnFlag;

    private bool left;
    private bool right;
    private bool hover;

    void OnEnable()
    {
        PreviewLeftRotationBut.pressLeft += pressLeft;
        PreviewLeftRotationBut.notPressLeft += notPressLeft;
        PreviewRightRotationBut.pressRight += pressRight;
        PreviewRightRotationBut.notPressRight += notPressRight;
        PreviewOnHoverArea.isHover += isHover;
        PreviewOnHoverArea.isNotHover += isNotHover;
    }

    void OnDisable()
    {
        PreviewLeftRotationBut.pressLeft -= pressLeft;
        PreviewLeftRotationBut.notPressLeft -= notPressLeft;
        PreviewRightRotationBut.pressRight -= pressRight;
        PreviewRightRotationBut.notPressRight -= notPressRight;
        PreviewOnHoverArea.isHover -= isHover;
        PreviewOnHoverArea.isNotHover -= isNotHover;
        left = right = hover = false;
    }

    void pressLeft() { left = true; }
    void notPressLeft() { left = false; }
    void pressRight() { right = true; }
    void notPressRight() { right = false; }
    void isHover() { hover = true; }
    void isNotHover() { hover = false; }

    void Update()
    {
        if (blockOnFlag || target == null)
            return;
        if (left)
            target.transform.Rotate(0f, speed * Time.deltaTime, 0f);
        if (right)
            target.transform.Rotate(0f, -speed * Time.deltaTime, 0f);
        // Dragging right turns the near side to the right.
        if (hover && Input.GetMouseButton(0))
            target.transform.Rotate(0f, -Input.GetAxis("Mouse X") * mouseSpeed, 0f);
    }
}
