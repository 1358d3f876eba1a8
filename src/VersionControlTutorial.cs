/*
 * Replaces the tutorial screen's background for versions 1 to 3 on Awake, setting its color to
 * white so the sprite shows untinted, while other versions leave it as placed in the scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class VersionControlTutorial : MonoBehaviour
{
	public Sprite[] backgrounds;
	
	void Awake ()
	{
		if (PianoTouchScript.version == 1) {
			GameObject.Find ("Background").GetComponent<Image> ().color = Color.white;
			GameObject.Find ("Background").GetComponent<Image> ().sprite = backgrounds [PianoTouchScript.version];
		} else if (PianoTouchScript.version == 2 || PianoTouchScript.version == 3) {
			GameObject.Find ("Background").GetComponent<Image> ().color = Color.white;
			GameObject.Find ("Background").GetComponent<Image> ().sprite = backgrounds [PianoTouchScript.version];
		}
	}

}
