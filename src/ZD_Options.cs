using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Options of the game. Graphics, sounds, etc.
/// </summary>
public class ZD_Options : MonoBehaviour
{
    /// <summary>
    /// Selected toggle colors.
    /// </summary>
    public Color onColor = Color.green, offColor = Color.grey;

    /// <summary>
    /// Quality buttons.
    /// </summary>
    public Image low, med, high;

    /// <summary>
    /// Master volume slider.
    /// </summary>
    public Slider masterVolume;

    /// <summary>
    /// On options changed.
    /// </summary>
    public static event OptionsChanged OnOptionsChanged;
    /// <summary>
    /// On options changed delegate.
    /// </summary>
    public delegate void OptionsChanged();

    /// <summary>
    /// Quality options class.
    /// </summary>
    [System.Serializable]
    public class QualityOptions
    {
        /// <summary>
        /// Low quality options variables.
        /// </summary>
        public int lowIndex;
        public string lowName = "Low Name";

        /// <summary>
        /// Medium quality options variables.
        /// </summary>
        public string medName = "Medium Name";
        /// <summary>
        /// The default indices 0, 1 and 2 match the lowest level of each pair that OnEnable treats
        /// as Low, Medium and High.
        /// </summary>
        public int medIndex = 1;

        /// <summary>
        /// High quality options variables.
        /// </summary>
        public string highName = "High Name";
        public int highIndex = 2;
    }

    /// <summary>
    /// Applying the saved master volume.
    /// </summary>
    [RuntimeInitializeOnLoadMethod]
    private static void ApplySavedVolume()
    {
        // Applied when the game starts, so the saved volume takes effect even while this menu
        // stays disabled. The default of 1 is full volume when nothing has been saved yet.
        AudioListener.volume = PlayerPrefs.GetFloat("MasterVolume", 1f);
    }

    /// <summary>
    /// Reading and adjusting the saved values first.
    /// </summary>
    private void OnEnable()
    {
        //Setting the quality values based on the index in QualitySettings.
        if (QualitySettings.GetQualityLevel() == 0 || QualitySettings.GetQualityLevel() == 3)
        {
            // Levels 0 and 3 both show as Low, 1 and 4 as Medium, and 2 and 5 as High. Any other
            // level leaves the three colors unchanged.
            low.color = onColor;
            high.color = offColor;
            med.color = offColor;
        }
        if (QualitySettings.GetQualityLevel() == 1 || QualitySettings.GetQualityLevel() == 4)
        {
            low.color = offColor;
            high.color = offColor;
            med.color = onColor;
        }
        if (QualitySettings.GetQualityLevel() == 2 || QualitySettings.GetQualityLevel() == 5)
        {
            low.color = offColor;
            high.color = onColor;
            med.color = offColor;
        }

        // Setting the master volume slider to the current master volume.
        masterVolume.value = PlayerPrefs.GetFloat("MasterVolume", 1f);
    }

    /// <summary>
    /// Set master volume method.
    /// </summary>
	public void SetMasterVolume(Slider slider)
    {
        // The value is stored before it is applied, so the listener volume always matches what was
        // saved.
        PlayerPrefs.SetFloat("MasterVolume", slider.value);
        AudioListener.volume = PlayerPrefs.GetFloat("MasterVolume", 1f);

        // Callback.
        if (OnOptionsChanged != null)
            OnOptionsChanged();
    }

    /// <summary>
    /// Set quality method.
    /// </summary>
	public void SetQuality(Image toggle)
    {
        // All three buttons are reset first, so only the clicked one ends up showing onColor.
        low.color = offColor;
        high.color = offColor;
        med.color = offColor;
        toggle.color = onColor;

        // This matches on the Image's GameObject name. A button named anything other than "Low",
        // "Medium" or "High" changes color but not the quality level, yet it still raises
        // OnOptionsChanged.
        switch (toggle.name)
        {
            case "Low": QualitySettings.SetQualityLevel(ZD_Settings.Instance.qualityOptions.lowIndex); break;
            case "Medium": QualitySettings.SetQualityLevel(ZD_Settings.Instance.qualityOptions.medIndex); break;
            case "High": QualitySettings.SetQualityLevel(ZD_Settings.Instance.qualityOptions.highIndex); break;
        }

        // Callback.
        if (OnOptionsChanged != null)
            OnOptionsChanged();
    }
}
