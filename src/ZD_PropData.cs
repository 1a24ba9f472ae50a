/// <summary>
/// Prop to spawn and how many of it.
/// </summary>
[System.Serializable]
public class ZD_PropData
{
    /// <summary>
    /// Prop prefab.
    /// </summary>
    public ZD_Prop prop;

    /// <summary>
    /// Spawn amount.
    /// </summary>
    public int amount = 1;
}
