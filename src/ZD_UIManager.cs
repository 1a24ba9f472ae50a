using UnityEngine.UI;
using UnityEngine;

/// <summary>
/// Game UI manager script.
/// It contains all instances that need to update the interface.
/// </summary>

public class ZD_UIManager : MonoBehaviour {

    /// <summary>
    /// Null until OnPlayerSpawned fires; Update does nothing before that.
    /// </summary>
    ZD_PlayerManager playerVehicle; // Getting active player instance

    [Header("Menus")]
    public GameObject entrance; // First scene canvas has this gameobject.
    public GameObject gamePlay; // Game Play UI canvas has this gameobject.
    public GameObject gameOver; // Game Over UI canvas has this gameobject.
    public GameObject waveOver; // Wave Over UI canvas has this gameobject.
    public GameObject options;  // Options UI canvas has this gameobject.

    [Header("Texts")]
    public Text[] waveTexts;    // Displaying current wave.
    public Text[] killedZombiesTexts; // These texts are on game over and wave over UI canvas.
    public Text[] earnedWaveCoinsTexts; // These texts are on game over and wave over UI canvas.
    public Text[] earnedCoinsTexts; // These texts are on game over and wave over UI canvas.
    public Text[] currentCoinsTexts; // These texts are on game over and wave over UI canvas.

    [Header("Sliders")]
    public Slider[] enemySliders;   // Displaying current enemies.
    public Slider hpSlider; // Player armored vehicle's HP slider on UI.
    public Slider armorSlider;  // Player armored vehicle's armor slider on UI.

    [Header("Misc")]
    public GameObject countDown; // Countdown to start on game play UI canvas.

    // Use this for initialization
    void Start() {

        OpenMenu(entrance);

    }

    void OnEnable()
    {

        // Assigning void to event getters.
        ZD_GamePlayManager.OnPlayerSpawned += ZD_GamePlayManager_OnPlayerSpawned;
        ZD_GamePlayManager.OnCountDownStarted += ZD_GamePlayManager_OnCountDownStarted;
        ZD_GamePlayManager.OnGameFinished += ZD_GamePlayManager_OnGameFinished;

        // Events are subscribed in OnEnable and removed in OnDisable, so a disabled manager
        // receives no updates and leaves no stale handlers on the static events.
        ZD_WaveManager.OnEnemySpawned += ZD_WaveManager_OnEnemySpawned;
        ZD_WaveManager.OnEnemyKilled += ZD_WaveManager_OnEnemyKilled;

        // Loop times as number of array has that has same method.
        // These array include some instances.
        foreach (Text waveText in waveTexts)
            waveText.text = "Wave " + (ZD_API.GetLatestWave() + 1).ToString();
        
    }

    void Update()
    {

        if (!playerVehicle)
            return;

        // Update sliders as current values of the player vehicle.
        hpSlider.value = playerVehicle.hp;
        armorSlider.value = playerVehicle.armor;

    }

    // Countdown on started
    void ZD_GamePlayManager_OnCountDownStarted()
    {

        if (countDown)
            countDown.SetActive(true);

    }

    /// <summary>
    /// Fires if an enemy is killed.
    /// </summary>
    void ZD_WaveManager_OnEnemyKilled(ZD_Enemy enemy)
    {

        // Loading all instances from ZD_WaveManager static instance. These instances are enemy datas of the wave category.
        ZD_EnemyData[] datas = ZD_WaveManager.Instance.data;

        // Loop times as number of datas.
        for (int i = 0; i < datas.Length; i++) {

            // Slider values count down from the max set on spawn as enemyAmount decreases.
            enemySliders[i].value = datas[i].enemyAmount; // Updating enemy slider value.

            // Updating enemy slider description.
            enemySliders[i].GetComponentInChildren<Text>().text = datas[i].enemyName + ": " + datas[i].enemyAmount.ToString();

        }

        // Loop times as number of arrayed texts.
        foreach (Text currentCoinText in currentCoinsTexts)
            currentCoinText.text = ZD_WaveManager.Instance.score.ToString(); // Updating all current coins text as current score.

    }

    // Assigns player from gameplay manager and arranges player sliders by using its getting data.
    void ZD_GamePlayManager_OnPlayerSpawned(ZD_PlayerManager player) {

        playerVehicle = player;

        // Assigning max values to sliders.
        hpSlider.maxValue = (int)player.hp;
        armorSlider.maxValue = (int)player.armor;

    }

    /// <summary>
    /// Fires if game is finished.
    /// </summary>
    void ZD_GamePlayManager_OnGameFinished(bool success, int playerScore, int waveScore) {

        // Only one of the wave-over and game-over menus opens; the result texts are filled in on
        // both.
        if (success)
            OpenMenu(waveOver); // Open wave over menu
        else
            OpenMenu(gameOver); // Open game over menu

        // Loop times as number of arrayed texts.
        foreach (Text killedZombieText in killedZombiesTexts)
            killedZombieText.text = ZD_WaveManager.Instance.killedEnemies.ToString();   // Assigning killed enemy number as current killed enemy number of the wave manager.

        // Loop times as number of arrayed texts.
        foreach (Text earnedCoinsText in earnedCoinsTexts)
            earnedCoinsText.text = playerScore.ToString();  // Assigning player earned coins number as current coins of the player.

        // Loop times as number of arrayed texts.
        foreach (Text earnedWaveCoinsText in earnedWaveCoinsTexts)
            earnedWaveCoinsText.text = waveScore.ToString();    // Assigning wave earned coins number as current coins of the wave.

    }

    // Arranges enemy sliders by using its getting data.
    void ZD_WaveManager_OnEnemySpawned(ZD_Enemy enemy) {

        // Loading all instances from ZD_WaveManager static instance. These instances are enemy datas of the wave category.
        ZD_EnemyData[] datas = ZD_WaveManager.Instance.data;

        // Loop times as number of enemy slider.
        for (int i = 0; i < enemySliders.Length; i++)
            enemySliders[i].gameObject.SetActive(false); // Closing all enemy sliders.

        // Loop times as number of datas.
        for (int i = 0; i < datas.Length; i++) {

            enemySliders[i].gameObject.SetActive(true);    // Activating all used enemy slider.

            // Enemy slider description.
            enemySliders[i].GetComponentInChildren<Text>().text = datas[i].enemyName + ": " + datas[i].enemyAmount.ToString();

            enemySliders[i].maxValue = datas[i].enemyAmount; // Assigning enemy counts as max value.
            // Set after maxValue so the value is not clamped to an older, smaller maximum.
            enemySliders[i].value = enemySliders[i].maxValue; // Assigning enemy counts as value.

        }

    }

    public void StartGame() {

        OpenMenu(gamePlay);
        ZD_GamePlayManager.Instance.StartGame();

    }

    public void PauseGame() {

        // Toggles the options menu, and the pause state follows whether it is now shown.
        options.SetActive(!options.activeSelf);
        ZD_GamePlayManager.Instance.PauseGame(options.activeSelf);

    }

    public void RestartGame() {

        ZD_GamePlayManager.Instance.RestartGame();

    }

    public void NextGame() {

        ZD_GamePlayManager.Instance.NextGame();

    }

    public void QuitGame() {

        ZD_GamePlayManager.Instance.QuitGame();

    }

    public void OpenMenu(GameObject activeMenu) {

        // Reopening the active menu is skipped so other menus are not reset.
        if (activeMenu.activeInHierarchy)
            return;

        entrance.SetActive(false);
        gamePlay.SetActive(false);
        gameOver.SetActive(false);
        waveOver.SetActive(false);
        options.SetActive(false);

        activeMenu.SetActive(true);

    }

    void OnDisable()
    {

        // Remove void from event getters.
        ZD_GamePlayManager.OnPlayerSpawned -= ZD_GamePlayManager_OnPlayerSpawned;
        ZD_GamePlayManager.OnCountDownStarted -= ZD_GamePlayManager_OnCountDownStarted;
        ZD_GamePlayManager.OnGameFinished -= ZD_GamePlayManager_OnGameFinished;

        ZD_WaveManager.OnEnemySpawned -= ZD_WaveManager_OnEnemySpawned;
        ZD_WaveManager.OnEnemyKilled -= ZD_WaveManager_OnEnemyKilled;

    }

}
