using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The tests share the engine's static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the start's scenes for the tests: fresh PlayerPrefs, a freshly loaded scene, input and frames.
/// </summary>
static class Play
{
    public static void Scene(int index)
    {
        Program.Setup();
        // The last test's vehicles save their wear now, before the prefs are cleared.
        foreach (ZD_Weapons weapons in Host.Active<ZD_Weapons>())
            weapons.gameObject.SetActive(false);
        PlayerPrefs.DeleteAll();
        Host.Hold("Vertical", 0f);
        Host.Hold("Horizontal", 0f);
        Random.InitState(1);
        Load(index);
    }

    public static void Load(int index)
    {
        SceneManager.LoadScene(index);
        Host.Frame(0.02f);
    }

    public static T Find<T>(string name) where T : Component { return Program.Find<T>(name); }

    public static void Click(string name)
    {
        Find<Button>(name).onClick.Invoke();
        Host.Frame(0.02f);
    }

    public static void Press(string button)
    {
        Host.Press(button);
        Host.Frame(0.02f);
    }

    public static string Text(string name) { return Find<Text>(name).text; }
    public static string Music { get { return Host.Active<ZD_SoundtrackManager>()[0].GetComponent<AudioSource>().clip.name; } }
    public static ZD_PlayerManager Vehicle { get { return Host.Active<ZD_PlayerManager>()[0]; } }
    public static ZD_WeaponData Blade { get { return Vehicle.GetComponent<ZD_Weapons>().weapons[0]; } }

    /// <summary>
    /// The arena with the blade attached: Start, the countdown, then driving ahead for some seconds.
    /// </summary>
    public static void Drive(float seconds)
    {
        Scene(1);
        PlayerPrefs.SetInt("Vehicle(Clone)_Blade", 1);
        Press("Start");
        Host.Play(4f);
        Host.Hold("Vertical", 1f);
        Host.Play(seconds);
    }
}
