using UnityEngine;

/// <summary>
/// Keeps a UI object over the point where target shows on the game camera's screen.
/// </summary>
public class FollowTarget : MonoBehaviour
{
    public Transform target;
    public Camera uiCamera;
    public Camera gameCamera;

    /// <summary>
    /// Runs after all Updates, so the target has already moved this frame. Protected so derived
    /// classes get it too.
    /// </summary>
    protected virtual void LateUpdate()
    {
        if (target == null)
            return;
        Vector3 v = gameCamera.WorldToViewportPoint(target.position);
        transform.position = uiCamera.ViewportToWorldPoint(v);
        Vector3 local = transform.localPosition;
        local.z = 0f;
        transform.localPosition = local;
    }
}
