/*
 * Quits the application on any frame the back (Escape) key is held.
 */
using UnityEngine;

public class ExitButttonEvent : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		if (Input.GetKey(KeyCode.Escape)) 	
			Application.Quit ();
	}
}
