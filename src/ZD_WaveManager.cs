using UnityEngine;

/// <summary>
/// Spawns the enemies of the current wave and counts the kills.
/// </summary>
public class ZD_WaveManager : MonoBehaviour {

    static ZD_WaveManager instance;

    /// <summary>
    /// Instance of the wave manager in the scene.
    /// </summary>
    public static ZD_WaveManager Instance { get { return instance; } }

    public Transform[] spawnPoints; // Enemies spawn at random ones.

    internal ZD_EnemyData[] data = new ZD_EnemyData[0]; // One for each unit of the wave.
    internal int score;
    internal int killedEnemies;

    /// <summary>
    /// On enemy spawned.
    /// </summary>
    public static event EnemySpawned OnEnemySpawned;
    /// <summary>
    /// On enemy spawned delegate.
    /// </summary>
    public delegate void EnemySpawned(ZD_Enemy enemy);

    /// <summary>
    /// On enemy killed.
    /// </summary>
    public static event EnemyKilledHandler OnEnemyKilled;
    /// <summary>
    /// On enemy killed delegate. Not named EnemyKilled, the method has that name.
    /// </summary>
    public delegate void EnemyKilledHandler(ZD_Enemy enemy);

    void Awake () {

        instance = this;

    }

    /// <summary>
    /// Spawns the enemies of the latest wave.
    /// </summary>
    public void StartWave () {

        ZD_Waves.Wave wave = ZD_Waves.Instance.wave[ZD_API.GetLatestWave()];

        // Filling all the data first, so listeners see the whole wave.
        data = new ZD_EnemyData[wave.waveUnit.Length];
        for (int i = 0; i < data.Length; i++) {
            data[i] = new ZD_EnemyData();
            data[i].enemyName = wave.waveUnit[i].name;
            data[i].enemyAmount = wave.waveUnit[i].amount;
            data[i].points = wave.waveUnit[i].points;
        }

        for (int i = 0; i < data.Length; i++) {
            for (int a = 0; a < wave.waveUnit[i].amount; a++) {

                Transform point = spawnPoints[Random.Range(0, spawnPoints.Length)];
                ZD_Enemy enemy = Instantiate(wave.waveUnit[i].enemy, point.position, point.rotation).GetComponent<ZD_Enemy>();
                enemy.data = data[i];

                // Callback.
                if (OnEnemySpawned != null)
                    OnEnemySpawned(enemy);

            }
        }

    }

    /// <summary>
    /// Counts the killed enemy; the game is won when none is left.
    /// </summary>
    public void EnemyKilled (ZD_Enemy enemy) {

        killedEnemies++;
        score += enemy.data.points;
        enemy.data.enemyAmount--;
        ZD_GamePlayManager.Instance.player.ChangeScore(enemy.data.points);

        // Callback.
        if (OnEnemyKilled != null)
            OnEnemyKilled(enemy);

        for (int i = 0; i < data.Length; i++)
            if (data[i].enemyAmount > 0)
                return;

        ZD_GamePlayManager.Instance.FinishGame(true);

    }
}
