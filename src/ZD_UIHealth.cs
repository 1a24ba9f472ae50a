using UnityEngine;

/// <summary>
/// Base lookat of the health canvas on enemy.
/// </summary>

public class ZD_UIHealth : MonoBehaviour {

	
	// Update is called once per frame
	void Update () {

        // Faces the main camera each frame; this needs a camera tagged MainCamera.
        transform.LookAt(Camera.main.transform);

    }
}
