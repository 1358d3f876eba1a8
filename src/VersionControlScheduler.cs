/*
 * Reskins the scheduler on Awake, pairing each of seven "Day" buttons with a round "Check" button
 * and then swapping the "Backgroundd" image for versions 1 to 3.
 */
using UnityEngine;
using UnityEngine.UI;

public class VersionControlScheduler : MonoBehaviour
{

	public Sprite[] buttons;
	public Sprite[] roundButtons;
	public Sprite[] backgrounds;

	void Awake ()
	{
		// Names start at zero here, so i runs from 0 to 6 and finds "Day0" through "Day6" and
		// "Check0" through "Check6".
		for (int i = 0; i < 7; i++) {
			GameObject.Find ("Day" + i).GetComponent<Button> ().image.sprite = buttons [PianoTouchScript.version];
			GameObject.Find ("Check" + i).GetComponent<Button> ().image.sprite = roundButtons [PianoTouchScript.version];
		}
		
		if (PianoTouchScript.version == 1) {
			GameObject.Find ("Backgroundd").GetComponent<Image> ().color = Color.white;
			GameObject.Find ("Backgroundd").GetComponent<Image> ().sprite = backgrounds [PianoTouchScript.version];
		} else if (PianoTouchScript.version == 2 || PianoTouchScript.version == 3) {
			GameObject.Find ("Backgroundd").GetComponent<Image> ().color = Color.white;
			GameObject.Find ("Backgroundd").GetComponent<Image> ().sprite = backgrounds [PianoTouchScript.version];
		}
	}

}
