using UnityEngine;

/// <summary>
/// Saved game values, kept in PlayerPrefs.
/// </summary>
public static class ZD_API
{
    /// <summary>
    /// Current currency of the player.
    /// </summary>
    public static int GetCurrency()
    {
        return PlayerPrefs.GetInt("Currency", 0);
    }

    /// <summary>
    /// Adds currency.
    /// </summary>
    public static void AddCurrency(int amount)
    {
        PlayerPrefs.SetInt("Currency", GetCurrency() + amount);
    }

    /// <summary>
    /// Consumes currency.
    /// </summary>
    public static void ConsumeCurrency(int amount)
    {
        PlayerPrefs.SetInt("Currency", GetCurrency() - amount);
    }

    /// <summary>
    /// Latest wave, a 0-based index into ZD_Waves.wave.
    /// </summary>
    public static int GetLatestWave()
    {
        return PlayerPrefs.GetInt("LatestWave", 0);
    }

    /// <summary>
    /// Saves the latest wave.
    /// </summary>
    public static void SetLatestWave(int wave)
    {
        PlayerPrefs.SetInt("LatestWave", wave);
    }

    /// <summary>
    /// Index of the selected vehicle in ZD_PlayerVehicles.
    /// </summary>
    public static int GetSelectedVehicle()
    {
        return PlayerPrefs.GetInt("SelectedVehicle", 0);
    }
}
