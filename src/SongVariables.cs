/*
 * Static state shared across scenes: the mode flags, selected song and instrument, difficulty, and
 * the last session's result, where -1 means none.
 */
using UnityEngine;

public class SongVariables : MonoBehaviour {

    public static bool learn;
    public static bool listen;
    public static int currentSongId = -1;
    public static int difficulty = 3;
    /// <summary>
    /// Both stay -1 until a session sets them, and the result scene puts them back to -1.
    /// </summary>
    public static int resultStars = -1;
    public static int resultScore = -1;
    public static byte currentInstrumentId = 1;
    public static int lastRecordingId = -1;

}
