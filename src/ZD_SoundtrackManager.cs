using UnityEngine;
using UnityEngine.SceneManagement;

public class ZD_SoundtrackManager : MonoBehaviour {

    static ZD_SoundtrackManager instance;   // Static instance  
    AudioSource audioSource;

    public AudioClip defaultClip;   // Default clip like menu clip.

    static bool init;   // Make instance when first scene is loaded.

    // Use this for initialization
    void Start () {
		
        // The first manager survives scene loads, so copies placed in later scenes remove
        // themselves and the music keeps playing without a restart.
        if (instance)   // If an instance is already created, destroy this instance.
        {

            Destroy(gameObject);
            return;
        }

        instance = this;    // Assigning this instance to static instance.

        DontDestroyOnLoad(gameObject);

        audioSource = GetComponent<AudioSource>();  // Getting audioSource component.

        // Check if this is the first scene.
        if (!init)
            Check();

        SceneManager.activeSceneChanged += ChangedActiveScene;    // Check if the scene is changed ever.

        init = true;

	}

    /// <summary>
    /// Fires if any scene is changed.
    /// </summary>
    void ChangedActiveScene(Scene current, Scene next)
    {

        Check();

    }

    /// <summary>
    /// Checks current scene and wave. Assigns clip of the wave if there is different.
    /// </summary>
    void Check()
    {

        int currentScene = SceneManager.GetActiveScene().buildIndex;    // Getting current scene.

        // If current scene is not game play scene, assign default clip.
        if (currentScene <= 0)
        {

            PlaySoundtrack(defaultClip);
            return;

        }

        int currentWave = ZD_API.GetLatestWave();   // Getting the current wave index

        // Assumes the saved wave index is within the wave array; an index past the end throws.
        PlaySoundtrack(ZD_Waves.Instance.wave[currentWave].soundtrack); // Selecting soundtrack form ZD_Waves scriptable object.

    }

    /// <summary>
    /// Plays the selected soundtrack.
    /// </summary>
    void PlaySoundtrack(AudioClip clip)
    {

        if (clip == null)
            return;

        if (!audioSource)
        {

            Debug.LogError("Audio Source of the " + gameObject.name + " is missing!");
            return;

        }


        // Returning here keeps the same clip playing without restarting it when consecutive waves
        // share a soundtrack.
        if (audioSource.clip == clip)
            return;

        audioSource.clip = clip;
        audioSource.Play();

    }
}
