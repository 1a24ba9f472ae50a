using UnityEngine;

/// <summary>
/// Contains all the vehicles used for storing vehicles to Vehicle Garages.
/// </summary>
[System.Serializable]
public class ZD_PlayerVehicles : ScriptableObject
{
    /// <summary>
    /// Instance of this ScriptableObject.
    /// </summary>
    public static ZD_PlayerVehicles instance;

    /// <summary>
    /// Selectable vehicle class used for storing vehicle's varibales.
    /// </summary>
    [System.Serializable]
    public class SelectablePlayerVehicles
    {
        public ZD_PlayerManager vehicle;
        public int price = 0;
        public bool unlocked = false;
    }

    public SelectablePlayerVehicles[] playerVehicles;

    /// <summary>
    /// Returns the Instance of this ScriptableObject, loading it from the Resources folder if it's not loaded yet.
    /// </summary>
    public static ZD_PlayerVehicles Instance
    {
        get
        {
            // Loaded lazily from Resources on first access. If the asset is missing or of another
            // type, this returns null and tries loading again on the next access.
            if (instance == null)
                instance = Resources.Load("ZD_PlayerVehicles") as ZD_PlayerVehicles;

            return instance;
        }
    }
}
