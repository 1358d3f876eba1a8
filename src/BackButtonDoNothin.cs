/*
 * Polls the back (Escape) key every frame without acting on it.
 */
using UnityEngine;

public class BackButtonDoNothin : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		if (Input.GetKey(KeyCode.Escape)) {
		}
	}
}
