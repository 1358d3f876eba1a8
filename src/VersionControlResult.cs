/*
 * Reskins the result screen on Awake, giving its three buttons one shared sprite and swapping the
 * background for versions 1 to 3, each picked by PianoTouchScript.version.
 */
using UnityEngine;
using UnityEngine.UI;

public class VersionControlResult : MonoBehaviour
{
	public Sprite[] buttons;
	public Sprite[] backgrounds;
	
	void Awake ()
	{
		// Objects are found by exact name, spaces and punctuation included, so renaming "Try
		// again!" in the scene breaks this lookup.
		GameObject.Find ("Play Mode").GetComponent<Button> ().image.sprite = buttons [PianoTouchScript.version];
		GameObject.Find ("Try again!").GetComponent<Button> ().image.sprite = buttons [PianoTouchScript.version];
		GameObject.Find ("Try another").GetComponent<Button> ().image.sprite = buttons [PianoTouchScript.version];
		

		if (PianoTouchScript.version == 1) {
			GameObject.Find ("Background").GetComponent<Image> ().color = Color.white;
			GameObject.Find ("Background").GetComponent<Image> ().sprite = backgrounds [PianoTouchScript.version];
		} else if (PianoTouchScript.version == 2 || PianoTouchScript.version == 3) {
			GameObject.Find ("Background").GetComponent<Image> ().color = Color.white;
			GameObject.Find ("Background").GetComponent<Image> ().sprite = backgrounds [PianoTouchScript.version];
		}
	}

}
