using UnityEngine;

/// <summary>
/// This scriptable object includes the data of the scenes and their waves.
/// </summary>

public class ZD_Waves : ScriptableObject {

    public static ZD_Waves instance;

    /// <summary>
    /// Instance of the this scriptable object.
    /// </summary>
    public static ZD_Waves Instance {
        get {

            if (instance == null)
                instance = Resources.Load("ZD_Waves") as ZD_Waves;

            return instance;

        }
    }

    public Wave[] wave;

    /// <summary>
    /// Wave elements.
    /// </summary>
    [System.Serializable]
    public class Wave {

        public ZD_WaveUnit[] waveUnit; // Zombie types.
        /// <summary>
        /// Holds the scene asset reference; sceneName is the string that is actually used for
        /// loading.
        /// </summary>
        public Object scene; // Scene key of the wave be in build settings and be added.
        /// <summary>
        /// Must match a scene added to build settings, or loading it fails.
        /// </summary>
        public string sceneName; // Scene name key. It will be loaded on success.
        public int waveCompletedPoints; // Amount points that player earns on win.
        public AudioClip soundtrack;    // Selected soundtrack on the wave.

    }

}
