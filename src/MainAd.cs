/*
 * Every frame while no song is selected, defers ad timing to FullScreenAd.
 */
using UnityEngine;

public class MainAd : MonoBehaviour {

	void Update()
	{
		if (SongVariables.currentSongId == -1)
		{
			FullScreenAd.ShowCommercialBreakInRightTime();
		}
	}
}
