using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Spawns the player, starts the wave and finishes the game.
/// </summary>
public class ZD_GamePlayManager : MonoBehaviour {

    static ZD_GamePlayManager instance;

    /// <summary>
    /// Instance of the game play manager in the scene.
    /// </summary>
    public static ZD_GamePlayManager Instance { get { return instance; } }

    public Transform spawnPoint;    // Player spawn point.
    public float countDown = 3f;    // Seconds before the wave starts.

    internal ZD_PlayerManager player;   // Spawned player vehicle.

    bool finished;

    /// <summary>
    /// On player spawned.
    /// </summary>
    public static event PlayerSpawned OnPlayerSpawned;
    /// <summary>
    /// On player spawned delegate.
    /// </summary>
    public delegate void PlayerSpawned(ZD_PlayerManager player);

    /// <summary>
    /// On count down started.
    /// </summary>
    public static event CountDownStarted OnCountDownStarted;
    /// <summary>
    /// On count down started delegate.
    /// </summary>
    public delegate void CountDownStarted();

    /// <summary>
    /// On game finished.
    /// </summary>
    public static event GameFinished OnGameFinished;
    /// <summary>
    /// On game finished delegate.
    /// </summary>
    public delegate void GameFinished(bool success, int playerScore, int waveScore);

    void Awake () {

        instance = this;
        Time.timeScale = ZD_Settings.Instance.timeScale;

    }

    /// <summary>
    /// Spawns the selected vehicle and starts the count down.
    /// </summary>
    public void StartGame () {

        player = Instantiate(ZD_PlayerVehicles.Instance.playerVehicles[ZD_API.GetSelectedVehicle()].vehicle, spawnPoint.position, spawnPoint.rotation);

        // Callbacks.
        if (OnPlayerSpawned != null)
            OnPlayerSpawned(player);
        if (OnCountDownStarted != null)
            OnCountDownStarted();

        StartCoroutine(CountDown());

    }

    // Starts the wave after the count down.
    IEnumerator CountDown () {

        yield return new WaitForSeconds(countDown);
        ZD_WaveManager.Instance.StartWave();

    }

    /// <summary>
    /// Finishes the game once, pays the scores and saves the next wave on success.
    /// </summary>
    public void FinishGame (bool success) {

        if (finished)
            return;
        finished = true;

        ZD_Waves.Wave[] waves = ZD_Waves.Instance.wave;
        int latest = ZD_API.GetLatestWave();
        int playerScore = (int)player.currentScore;
        int waveScore = success ? waves[latest].waveCompletedPoints : 0;

        ZD_API.AddCurrency(playerScore + waveScore);

        // The last wave stays the last.
        if (success)
            ZD_API.SetLatestWave(Mathf.Min(latest + 1, waves.Length - 1));

        // Callback.
        if (OnGameFinished != null)
            OnGameFinished(success, playerScore, waveScore);

    }

    /// <summary>
    /// Pauses or resumes the game.
    /// </summary>
    public void PauseGame (bool pause) {

        Time.timeScale = pause ? 0f : ZD_Settings.Instance.timeScale;

    }

    /// <summary>
    /// Reloads the current scene.
    /// </summary>
    public void RestartGame () {

        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);

    }

    /// <summary>
    /// Loads the scene of the latest wave.
    /// </summary>
    public void NextGame () {

        SceneManager.LoadScene(ZD_Waves.Instance.wave[ZD_API.GetLatestWave()].sceneName);

    }

    /// <summary>
    /// Loads the menu.
    /// </summary>
    public void QuitGame () {

        SceneManager.LoadScene(0);

    }
}
