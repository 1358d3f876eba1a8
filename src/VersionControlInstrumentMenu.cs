/*
 * Reskins the instrument menu in Start, giving the "Left" and "Right" images the same back sprite
 * and, for versions 1 to 3, a new background.
 */
using UnityEngine;
using UnityEngine.UI;

public class VersionControlInstrumentMenu : MonoBehaviour
{

	public Sprite[] back;	
	public Sprite[] backgrounds;

	// Use this for initialization
	void Start ()
	{
		Image leftImage = GameObject.Find ("Left").GetComponent<Image> ();
		leftImage.sprite = back [PianoTouchScript.version];
	
		Image rightImage = GameObject.Find ("Right").GetComponent<Image> ();
		rightImage.sprite = back [PianoTouchScript.version];

		if (PianoTouchScript.version == 1) {
			// White is set first so the Image tint leaves the new sprite's colours unchanged;
			// version 0 keeps the scene's background as it is.
			GameObject.Find ("Background").GetComponent<Image> ().color = Color.white;
			GameObject.Find ("Background").GetComponent<Image> ().sprite = backgrounds [PianoTouchScript.version];
		} else if (PianoTouchScript.version == 2 || PianoTouchScript.version == 3) {
			GameObject.Find ("Background").GetComponent<Image> ().color = Color.white;
			GameObject.Find ("Background").GetComponent<Image> ().sprite = backgrounds [PianoTouchScript.version];
		}

		
	}
	

}
