/*
 * Holds a UI button and its name label as public fields assigned in the Unity inspector.
 */
using UnityEngine;
using UnityEngine.UI;

public class RecordingButton : MonoBehaviour
{
    //Buttons Fields
    public Button button;
    public Text nameLabel;
}
