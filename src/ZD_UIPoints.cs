/*
 * Shows a point count on a child Text, then destroys its own object lifeTime seconds after being
 * enabled.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Points arranger
/// </summary>

public class ZD_UIPoints : MonoBehaviour {

    Text text; // Points displayer text

    public float lifeTime = 1f; 

    void Awake () {

        text = GetComponentInChildren<Text>();

    }

    void OnEnable () {

        Destroy(gameObject, lifeTime);

    }

    public void Display (int points) {

        // Needs the child Text cached in Awake, so call this only after the object is awake.
        text.text = points.ToString();

    }
}
