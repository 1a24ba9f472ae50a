using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Assign this script with Unity Button component.
/// </summary>
public class ZD_UIKeyInvoker : MonoBehaviour {

    public string input;    // Invoker key. 

    Button button;  // Getting button instance.

    // Use this for initialization
    void Start () {
		
        button = GetComponent<Button>();    // Getting button component.

	}
	
	// Update is called once per frame
	void Update () {

        // The input name must exist in the Input Manager axes, or GetButtonDown throws every
        // frame.
        if (Input.GetButtonDown(input)) // Invoke event if invoker button is pressed.
            button.onClick.Invoke();

    }

}
