using UnityEngine;

/// <summary>
/// Tests whether the touch is on a collider.
/// </summary>
public static class CCCollider
{
    /// <summary>
    /// True when the ray from the camera through the touch position hits the collider.
    /// </summary>
    public static bool IsTouchCollider(Camera camera, Collider collider)
    {
        if (camera == null || collider == null || !collider.enabled)
        {
            return false;
        }
        RaycastHit hit;
        return collider.Raycast(camera.ScreenPointToRay(Input.mousePosition), out hit, float.MaxValue);
    }
}
