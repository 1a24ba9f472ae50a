/// <summary>
/// Data of one unit of the current wave.
/// </summary>
[System.Serializable]
public class ZD_EnemyData
{
    public string enemyName;    // Enemy name.
    public int enemyAmount; // Amount still to kill.
    public int points;  // Points per kill.
}
