using UnityEngine;

/// <summary>
/// Enemy unit of a wave.
/// </summary>
[System.Serializable]
public class ZD_WaveUnit {

    /// <summary>
    /// One entry per enemy type in a wave.
    /// </summary>
    public GameObject enemy;    // Enemy prefab.
    public int amount;  // Amount of the enemy in the wave.
    public string name = "Enemy";   // Enemy name.
    public int points = 10; // Points that player earns per killed enemy.

}
