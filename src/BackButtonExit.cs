/*
 * On the back key, quits from the bare piano scene; anywhere else it clears the song and returns
 * to PianoScene.
 */
using UnityEngine;

public class BackButtonExit : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape)) {
			if (SongVariables.currentSongId == -1 && Application.loadedLevelName.Equals("PianoScene")){
				Application.Quit();
			}
			else {
				SongVariables.currentSongId = -1;
				Application.LoadLevel("PianoScene");
			}
		}
	}
}
