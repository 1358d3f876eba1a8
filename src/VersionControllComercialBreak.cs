/*
 * Reskins the ad-break screen on Awake for versions 1 and 2 only, swapping the background and the
 * "Continue" button art, while other versions change nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class VersionControllComercialBreak : MonoBehaviour
{
	public Sprite[] backgrounds;
	public Sprite[] buttons;
	
	void Awake ()
	{
		if (PianoTouchScript.version == 1) {
			GameObject.Find ("Background").GetComponent<Image> ().color = Color.white;
			GameObject.Find ("Background").GetComponent<Image> ().sprite = backgrounds [PianoTouchScript.version];
			// GetComponentInChildren checks the "Continue" object itself before its children, so
			// the first Image found there is the one reskinned.
			GameObject.Find ("Continue").GetComponentInChildren<Image> ().sprite = buttons [PianoTouchScript.version];
		} else if (PianoTouchScript.version == 2) {
			GameObject.Find ("Background").GetComponent<Image> ().color = Color.white;
			GameObject.Find ("Background").GetComponent<Image> ().sprite = backgrounds [PianoTouchScript.version];
			GameObject.Find ("Continue").GetComponentInChildren<Image> ().sprite = buttons [PianoTouchScript.version];
		}
	}
}
