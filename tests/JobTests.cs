/*
 * Plays the game end to end through the Play helper, one test per job. Each test starts from
 * Play.Scene or Play.Drive: scene 0 is the menu and scene 1 is the arena, going by the scene names
 * and music the tests assert. Input then comes from Click, Press and Host.Hold, and time moves
 * with Host.Play or Host.Frame before the tests read UI texts, sliders and components. Static
 * engine state is shared between tests: PlayerPrefs, Time.timeScale, AudioListener.volume and the
 * quality level.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// One test for each job of the game, played through the start's scenes.
/// </summary>
public class JobTests
{
    [Fact]
    public void MenuShowsTheVehicleAttachesItsWeaponAndPlaysTheSavedWave()
    {
        Play.Scene(0);
        Assert.Equal("Menu Theme", Play.Music);
        Assert.Equal("Vehicle(Clone)", Play.Vehicle.name);
        Play.Click("Attach");
        // Attach must leave exactly one active ZD_Weapon, and Detach must deactivate it again.
        Assert.Single(Host.Active<ZD_Weapon>());
        Play.Click("Detach");
        Assert.Empty(Host.Active<ZD_Weapon>());
        Play.Click("Play");
        Assert.Equal("Arena", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void StartSpawnsTheVehicleAndAfterTheCountdownTheWave()
    {
        Play.Scene(1);
        Play.Press("Start");
        Assert.Equal("Wave 1", Play.Text("Wave"));
        Assert.NotNull(Play.Find<Text>("Countdown"));
        // Right after Start no enemy exists yet, so the wave only spawns once the countdown has
        // run within the next 3 seconds.
        Assert.Empty(Host.Active<ZD_Enemy>());
        Host.Play(3f);
        Assert.Equal(50f, Play.Find<Slider>("HP").value);
        Assert.Equal(50f, Play.Find<Slider>("Armor").value);
        Assert.Equal(3, Host.Active<ZD_Enemy>().Count);
        foreach (ZD_Enemy enemy in Host.Active<ZD_Enemy>())
            Assert.Equal(0f, (enemy.transform.position.z - 25f) % 15f);
        // Two walkers and one thrower add up to the 3 enemies counted above.
        Assert.Equal("Walker: 2", Play.Text("Enemies 1 Count"));
        Assert.Equal("Thrower: 1", Play.Text("Enemies 2 Count"));
        Assert.Equal("Wave 1 Theme", Play.Music);
    }

    [Fact]
    public void TheBladeHurtsTheEnemiesThatItTouchesWhileDriving()
    {
        Play.Drive(0.3f);
        // Index 1 is taken as a walker, which relies on the spawn order repeating; Play.Scene
        // seeds Random with 1.
        ZD_Enemy walker = Host.Active<ZD_Enemy>()[1];
        Assert.True(walker.GetComponent<ZD_ZombieAnimator>().animator[0].GetCurrentAnimatorStateInfo(0).IsName("Walking"));
        Assert.True(walker.transform.position.z < 25f);
        Vector3 blade = Host.Active<ZD_Weapon>()[0].transform.position - Play.Vehicle.transform.position;
        // The blade sits 3.5 units ahead of the vehicle, the same z at which ZD_WeaponTests places
        // its target enemy.
        Assert.Equal(new Vector3(0f, 0.5f, 3.5f), blade);
        Assert.True(Host.Active<ZD_Weapon>()[0].particles.emission.enabled);
        Host.Play(2f);
        Assert.Equal("Walker: 1", Play.Text("Enemies 1 Count"));
        Assert.Equal(1f, Play.Find<Slider>("Enemies 1").value);
        Assert.Equal("10", Play.Text("Points"));
        Assert.Equal(10f, Play.Vehicle.currentScore);
        // Wear of 1 equals one hit, as in ZD_WeaponTests, where three hits give 3 wear.
        Assert.Equal(1f, Play.Blade.weaponDamaged);
    }

    [Fact]
    public void TheLastKillWinsTheWaveAndNextPlaysTheNextOne()
    {
        // Nine seconds of full throttle is expected to kill all 3 enemies.
        Play.Drive(9f);
        Assert.Equal("3", Play.Text("Killed"));
        Assert.Equal("40", Play.Text("Earned"));
        Assert.Equal("50", Play.Text("Wave Coins"));
        // The currency is 40 earned plus 50 wave coins, 90 in all, starting from prefs that
        // Play.Scene cleared.
        Assert.Equal(90, ZD_API.GetCurrency());
        Assert.Equal(1, ZD_API.GetLatestWave());
        Play.Click("Next");
        Assert.Equal("Wave 2 Theme", Play.Music);
        Play.Press("Start");
        Assert.Equal("Wave 2", Play.Text("Wave"));
    }

    [Fact]
    public void AVehicleOutOfHpExplodesAndTheGameOverMenuRestartsOrQuits()
    {
        Lose();
        Assert.Equal("0", Play.Text("Killed"));
        // The explosion has to be a child of the vehicle once its HP has run out.
        Assert.NotNull(Play.Vehicle.transform.Find("Explosion(Clone)"));
        Play.Click("Restart");
        Assert.NotNull(Play.Find<Button>("Start"));
        // After Restart no vehicle exists until Start is pressed again.
        Assert.Empty(Host.Active<ZD_PlayerManager>());
        Lose();
        Play.Click("Quit");
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
        Assert.Equal("Menu Theme", Play.Music);
    }

    // A stone of the thrower takes the last HP of the vehicle.
    static void Lose()
    {
        Play.Scene(1);
        Play.Press("Start");
        // Four seconds covers the countdown, so the wave is spawned before the vehicle is moved.
        Host.Play(4f);
        // At 5 HP a single hit is enough to end the game.
        Play.Vehicle.hp = 5f;
        // The vehicle is put 10 units behind the third enemy along z, within reach of its throw.
        Play.Vehicle.transform.position = Host.Active<ZD_Enemy>()[2].transform.position - new Vector3(0f, 0f, 10f);
        Host.Play(2f);
        // HP must end at exactly 0, since ChangeHP clamps at 0.
        Assert.Equal(0f, Play.Vehicle.hp);
    }

    [Fact]
    public void PauseStopsTimeAndTheOptionsSetQualityAndVolume()
    {
        Play.Scene(1);
        Play.Press("Start");
        Play.Press("Pause");
        Assert.Equal(0f, Time.timeScale);
        Play.Click("Low");
        Assert.Equal(0, QualitySettings.GetQualityLevel());
        Assert.Equal(Color.green, Play.Find<Image>("Low").color);
        // Only the chosen quality button turns green; the others stay grey.
        Assert.Equal(Color.grey, Play.Find<Image>("High").color);
        Play.Find<Slider>("Volume").value = 0.4f;
        Host.Frame(0.02f);
        Assert.Equal(0.4f, AudioListener.volume);
        Assert.Equal("1", Play.Text("Volume Value"));
        Play.Press("Pause");
        Assert.Equal(1f, Time.timeScale);
        AudioListener.volume = 1f;
        Host.Launch();
        // The volume comes back as 0.4 after Host.Launch, so it was saved and applied again at
        // launch.
        Assert.Equal(0.4f, AudioListener.volume);
    }

    [Fact]
    public void WearIsSavedAndLoadedWithTheVehicleAndRepairPaysForIt()
    {
        Play.Scene(0);
        Play.Blade.weaponDamaged = 30f;
        // Reloading the scene makes the old vehicle save its wear under its name and the new
        // vehicle read it back.
        Play.Load(0);
        Assert.Equal(30f, PlayerPrefs.GetFloat("Vehicle(Clone)_Blade_Damage"));
        Assert.Equal(30f, Play.Blade.weaponDamaged);
        ZD_API.AddCurrency(500);
        Play.Click("Repair");
        // 500 coins minus 300 leaves 200, so 30 wear costs 10 coins per point, matching
        // ZD_WeaponDataTests.
        Assert.Equal(200, ZD_API.GetCurrency());
        Assert.Equal(0f, Play.Blade.weaponDamaged);
    }

    [Fact]
    public void PropsArePlacedInTheirAreaAtThePrefabsHeightWithoutTriggers()
    {
        Play.Scene(1);
        ZD_PropsManager props = Host.Active<ZD_PropsManager>()[0];
        Assert.Equal(8, props.totalProps);
        foreach (ZD_Prop prop in props.spawnedProps)
        {
            Assert.InRange(prop.transform.position.x, 15f, 25f);
            Assert.InRange(prop.transform.position.z, 20f, 80f);
            // The props must sit at y 1, the height taken from the prefab, and their trigger
            // BoxCollider must be gone.
            Assert.Equal(1f, prop.transform.position.y);
            Assert.Null(prop.GetComponent<BoxCollider>());
        }
    }

    [Fact]
    public void ResetMakesOneWeaponLocationsChild()
    {
        Play.Scene(0);
        ZD_Weapons weapons = new GameObject("Truck").AddComponent<ZD_Weapons>();
        weapons.Reset();
        weapons.Reset();
        // Calling Reset a second time must not add a second Weapon Locations child.
        Assert.Single(weapons.GetComponentsInChildren<Transform>(), t => t.name == "Weapon Locations");
    }
}
