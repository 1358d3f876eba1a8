/*
 * Reskins the difficulty screen in Start, setting three rectangular mode buttons, six square level
 * buttons and then the background, all chosen by PianoTouchScript.version as an array index.
 */
using UnityEngine;
using UnityEngine.UI;

public class VersionControlDifficulty : MonoBehaviour
{

	public Sprite[] buttonsRects;
	public Sprite[] buttonsSquare;
	public Sprite[] backgrounds;

	void Start ()
	{
		for (int i = 0; i < 3; i++) {
			// Names start at one, so i = 0 finds "Mode1"; a missing or inactive object makes Find
			// return null and this line throws.
			GameObject.Find ("Mode" + (i + 1)).GetComponent<Button> ().image.sprite = buttonsRects [PianoTouchScript.version];
		}
	
		for (int i = 0; i < 6; i++) {
			GameObject.Find ("level" + (i + 1)).GetComponent<Button> ().image.sprite = buttonsSquare [PianoTouchScript.version];
		}
	
		if (PianoTouchScript.version == 1) {
			GameObject.Find ("Background").GetComponent<Image> ().color = Color.white;
			GameObject.Find ("Background").GetComponent<Image> ().sprite = backgrounds [PianoTouchScript.version];
		} else if (PianoTouchScript.version == 2 || PianoTouchScript.version == 3) {
			GameObject.Find ("Background").GetComponent<Image> ().color = Color.white;
			GameObject.Find ("Background").GetComponent<Image> ().sprite = backgrounds [PianoTouchScript.version];
		}
	}
}
