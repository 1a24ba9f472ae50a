using UnityEngine;

/// <summary>
/// This scriptable object includes all main settings of the spawning system.
/// </summary>

public class ZD_Settings : ScriptableObject {

    /// <summary>
    /// Assigning this scriptable object instance to static instance.
    /// </summary>
    public static ZD_Settings instance;

    [Header("Resources")]
    public GameObject explosion; // Explosion prefab.
    public GameObject pointsCanvas; // Points prefab.
    public GameObject hpCanvas; // HP information canvas on enemies.

    [Header("Quality Settings")]
    public ZD_Options.QualityOptions mobileQualityOptions; // These values will change when you select mobile quality in quality settings.
    public ZD_Options.QualityOptions qualityOptions; // These values will change when you select default quality in quality settings.

    /// <summary>
    /// Instance of the this scriptable object.
    /// </summary>
    public static ZD_Settings Instance {
        get {

            // Loaded lazily from a Resources folder on first access; the asset must be named
            // ZD_Settings there, or this returns null and every caller that dereferences it fails.
            if (instance == null)
                instance = Resources.Load("ZD_Settings") as ZD_Settings;

            return instance;

        }
    }

    /// <summary>
    /// Restored as the time scale whenever the game is not paused, so values other than 1 speed up
    /// or slow down play.
    /// </summary>
    public float timeScale = 1f;    // Time scale while game is not paused. 

    [Header("Tags & Layers")]
    public string playerTag = "Player"; // Tag of the player object.
    public string enemyLayer = "Enemy"; // Layer of the enemy object.
    public string wheelColliderLayer = "WheelCollider"; // Layer of the wheel cllider object.
    public string weaponLayer = "Weapon"; // Layer of the weapon collider on player object.

}
