using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Assigns value of slider to UI Text.
/// Slider value must be placed to parent gameobject.
/// </summary>

public class ZD_SliderTextReader : MonoBehaviour {

    Slider slider;  // Getting slider instance.
    Text text;  // Getting Text instance.

    // Use this for initialization
    void Start () {

        // Found in parents only once at start, so the slider must already be an ancestor when this
        // object starts.
        slider = GetComponentInParent<Slider>();
        text = GetComponent<Text>();

    }
	
	// Update is called once per frame
	void Update () {

        if (!slider || !text)   // If there are missing components, do not try to update.
            return;
		
        // Assigning rounded slider value to text.
        int value = Mathf.CeilToInt(slider.value);
        // Rounded up, so a slider value of 2.1 displays as 3.
        text.text = value.ToString();

    }

}
