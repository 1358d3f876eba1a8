/*
 * Reskins the song menu on Awake, so that four category buttons share one sprite, the scrollbar
 * gets its own, and versions 1 to 3 replace the background, with every sprite indexed by
 * PianoTouchScript.version.
 */
using UnityEngine;
using UnityEngine.UI;

public class VersionControlSongMenu : MonoBehaviour
{
	
	//Conjunto de imagens
	public Sprite[] buttons;
	public Sprite[] sliders;
	public Sprite[] backgrounds;

	// Use this for initialization
	void Awake ()
	{
		// Each array must be long enough for the highest version used, since an index past its end
		// throws IndexOutOfRangeException here.
		GameObject.Find ("Category0").GetComponent<Button> ().image.sprite = buttons [PianoTouchScript.version];
		GameObject.Find ("Category1").GetComponent<Button> ().image.sprite = buttons [PianoTouchScript.version];
		GameObject.Find ("Category2").GetComponent<Button> ().image.sprite = buttons [PianoTouchScript.version];
		GameObject.Find ("Category3").GetComponent<Button> ().image.sprite = buttons [PianoTouchScript.version];
		GameObject.Find ("Scrollbar").GetComponent<Scrollbar> ().image.sprite = sliders [PianoTouchScript.version];

		if (PianoTouchScript.version == 1) {
			// Setting white before the sprite keeps the Image from tinting the new art.
			GameObject.Find ("Background").GetComponent<Image> ().color = Color.white;
			GameObject.Find ("Background").GetComponent<Image> ().sprite = backgrounds [PianoTouchScript.version];
		} else if (PianoTouchScript.version == 2 || PianoTouchScript.version == 3) {
			GameObject.Find ("Background").GetComponent<Image> ().color = Color.white;
			GameObject.Find ("Background").GetComponent<Image> ().sprite = backgrounds [PianoTouchScript.version];
		}
	}
	

}
