using System.Collections.Generic;

using UnityEngine;

/** 
 * Class responsible for 
 * storing players copys 
 * of songs and instruments
 * */
public class PaymentVariables : MonoBehaviour
{
	private static string songIdPrefix = "song";
	private static string instrumentIdPrefix = "instrument";

	private static string cashId = "cash";

	/** 
 * We don't care about checking if 
 * player got all songs or instruments,
 * only that he has proper number of cash.
 * 
 * This for now will be fixed amount,
 * but might be given to players in some event. 
 * 
 * */
	public static void InitPlayerPrefs ()
	{
		List<int> playerSongs = new List<int> ();
		ISongSource songSource = SongTextDatabase.Instance ();
		List<SongModel> allSongs = songSource.GetAllSongs ();

		//Initialize palyer prefs songs 
		for (int i = 0; i < allSongs.Count; i++) {
			if (!PlayerPrefs.HasKey (songIdPrefix + (allSongs [i].Id).ToString ())) {
				if (allSongs [i].OwnerId == 1) {
					PlayerPrefs.SetInt (songIdPrefix + allSongs [i].Id, 1);
				} else {
					PlayerPrefs.SetInt (songIdPrefix + allSongs [i].Id, -1);
				}
			}
		}

		// Initialize player's cash 
		if (!PlayerPrefs.HasKey (cashId)) {
			PlayerPrefs.SetInt (cashId, 200);
		}

		//Initialize player's instruments
		InstrumentInitializer initializer = new InstrumentInitializer ();
		int instrumentCount = initializer.getAllInstrumentModels ().Count;

		for (int i = 0; i < instrumentCount / 5; i++) {
			if (!PlayerPrefs.HasKey (instrumentIdPrefix + i)) {
				PlayerPrefs.SetInt (instrumentIdPrefix + i, 1);
			}
		}

		for (int i = instrumentCount / 5; i < instrumentCount; i++) {
			if (!PlayerPrefs.HasKey (instrumentIdPrefix + i)) {
				PlayerPrefs.SetInt (instrumentIdPrefix + i, -1);
			}
		}

	}

	/** 
   * Player songs stored with playerPrefs in /song<id> form 
   * and changed to 1/-1 booleans - idea: to be able to store ads too. 
   * */
	public static List<int> GetPlayerSongs ()
	{
		InitPlayerPrefs ();
		List<int> playerSongs = new List<int> ();
		ISongSource songSource = SongTextDatabase.Instance ();
		List<SongModel> allSongs = songSource.GetAllSongs ();

		//Choose player's songs 
		for (int i = 0; i < allSongs.Count; i++) {
			int enable = PlayerPrefs.GetInt (songIdPrefix + (allSongs [i].Id));
			if (enable == 1) {
				playerSongs.Add (allSongs [i].Id);
			}
		}
		return playerSongs;
	}

	public static bool IsSongEnable (int songId)
	{
		InitPlayerPrefs ();
		if (PlayerPrefs.GetInt (songIdPrefix + songId) == 1) {
			return true;
		}
		return false;
	}

	public static void SetSongEnable (int songId)
	{
		PlayerPrefs.SetInt (songIdPrefix + songId, 1);
	}


	public static int GetPlayersCash ()
	{
		InitPlayerPrefs ();
		return PlayerPrefs.GetInt (cashId);
	}
	/** 
 * Adds player's cash
 * */
	public static void AddPlayersCash (int amount)
	{
		InitPlayerPrefs ();
		int playersCash = GetPlayersCash ();
		PlayerPrefs.SetInt (cashId, amount + playersCash);
	}

	/** 
 * Sumtracts player's cash.
 * Needed when he buys any content
 * */
	public static void SumtractPlayersCash (int amount)
	{
		InitPlayerPrefs ();
		int playersCash = GetPlayersCash ();
		PlayerPrefs.SetInt (cashId, playersCash - amount);
	}
	public static bool IsInstrumentEnable (int instrumentId)
	{
		InitPlayerPrefs ();
		if (PlayerPrefs.GetInt (instrumentIdPrefix + instrumentId) == 1) {
			return true;
		}
		return false;
	}

	public static void SetInstrumentEnable (int instrumentId)
	{
		InitPlayerPrefs ();
		PlayerPrefs.SetInt (instrumentIdPrefix + instrumentId, 1);
	}
}
