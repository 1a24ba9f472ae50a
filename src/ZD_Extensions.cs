using UnityEngine;

/// <summary>
/// Extension methods.
/// </summary>
public static class ZD_Extensions
{
    /// <summary>
    /// True when the two bounds overlap.
    /// </summary>
    public static bool ContainBounds(this Transform transform, Bounds bounds, Bounds target)
    {
        return bounds.Intersects(target);
    }
}
