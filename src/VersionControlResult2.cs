/*
 * Reskins a second result screen on Awake, where four buttons, including the yes and no pair,
 * share one sprite from buttons, and versions 1 to 3 also swap the object named "Backgroundd".
 */
using UnityEngine;
using UnityEngine.UI;

public class VersionControlResult2 : MonoBehaviour
{
	
	public Sprite[] buttons;
	public Sprite[] backgrounds;
	
	void Awake ()
	{
		GameObject.Find ("Try again!").GetComponent<Button> ().image.sprite = buttons [PianoTouchScript.version];
		GameObject.Find ("Save record").GetComponent<Button> ().image.sprite = buttons [PianoTouchScript.version];
		GameObject.Find ("ButtonYes").GetComponent<Button> ().image.sprite = buttons [PianoTouchScript.version];
		GameObject.Find ("ButtonNo").GetComponent<Button> ().image.sprite = buttons [PianoTouchScript.version];

		// For version 0 the background keeps its scene color and sprite, and only the buttons
		// change, still read at index 0.
		if (PianoTouchScript.version == 1) {
			GameObject.Find ("Backgroundd").GetComponent<Image> ().color = Color.white;
			GameObject.Find ("Backgroundd").GetComponent<Image> ().sprite = backgrounds [PianoTouchScript.version];
		} else if (PianoTouchScript.version == 2 || PianoTouchScript.version == 3) {
			GameObject.Find ("Backgroundd").GetComponent<Image> ().color = Color.white;
			GameObject.Find ("Backgroundd").GetComponent<Image> ().sprite = backgrounds [PianoTouchScript.version];
		}
	}

}
