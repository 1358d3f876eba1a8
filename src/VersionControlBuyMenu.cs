/*
 * Reskins the buy screen on Awake by indexing the sprite arrays with PianoTouchScript.version, so
 * each array needs an entry at that index.
 */
using UnityEngine;
using UnityEngine.UI;

public class VersionControlBuyMenu : MonoBehaviour
{
	public Sprite[] buttons;
	public Sprite[] backgrounds;
	
	void Awake ()
	{
		GameObject.Find ("BuyButton").GetComponent<Button> ().image.sprite = buttons [PianoTouchScript.version];

		// Versions 1 to 3 replace the background; version 0 keeps the scene's own.
		if (PianoTouchScript.version == 1) {
			GameObject.Find ("Background").GetComponent<Image> ().color = Color.white;
			GameObject.Find ("Background").GetComponent<Image> ().sprite = backgrounds [PianoTouchScript.version];
		} else if (PianoTouchScript.version == 2 || PianoTouchScript.version == 3) {
			GameObject.Find ("Background").GetComponent<Image> ().color = Color.white;
			GameObject.Find ("Background").GetComponent<Image> ().sprite = backgrounds [PianoTouchScript.version];
		}
	}
}
