/*
 * Reskins the recordings screen on Awake, so that the scrollbar's target graphic and, for versions
 * 1 to 3, the background take the sprite at index PianoTouchScript.version.
 */
using UnityEngine;
using UnityEngine.UI;

public class VersionControlRecordings : MonoBehaviour
{
	
	public Sprite[] backgrounds;
	public Sprite[] sliders;
	
	void Awake ()
	{
		// This runs for every version, so sliders needs an entry even at index 0.
		GameObject.Find ("Scrollbar").GetComponent<Scrollbar> ().image.sprite = sliders [PianoTouchScript.version];

		if (PianoTouchScript.version == 1) {
			GameObject.Find ("Background").GetComponent<Image> ().color = Color.white;
			GameObject.Find ("Background").GetComponent<Image> ().sprite = backgrounds [PianoTouchScript.version];
		} else if (PianoTouchScript.version == 2 || PianoTouchScript.version == 3) {
			GameObject.Find ("Background").GetComponent<Image> ().color = Color.white;
			GameObject.Find ("Background").GetComponent<Image> ().sprite = backgrounds [PianoTouchScript.version];
		}
	}

}
