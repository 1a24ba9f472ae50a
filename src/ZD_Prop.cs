using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Interactible prop.
/// </summary>
public class ZD_Prop : MonoBehaviour
{
    /// <summary>
    /// Bounds of prop.
    /// </summary>
    public BoxCollider triggerCollider;

    /// <summary>
    /// Random rotation min.
    /// </summary>
    [Range(0, 180)] public float minRotation = 0;

    /// <summary>
    /// Random rotation max.
    /// </summary>
    [Range(180, 359.5f)] public float maxRotation = 359.5f;
}
