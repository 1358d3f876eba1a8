/*
 * Collects a play mode and a difficulty from menu buttons, highlights the chosen button's text,
 * and stores the choice in SongVariables before loading PianoScene. Mode 1 loads immediately.
 * Other modes wait until a difficulty is also chosen on this visit. The Back button clears the
 * selected song and returns to PlaySongsMenu.
 */
using UnityEngine;
using UnityEngine.UI;

public class DifficultySceneButtonHandler : MonoBehaviour {

	private AudioSource clickSoundSource;

	/// <summary>
	/// Static, so the last choices persist across visits; the flags below decide when a new choice
	/// is needed.
	/// </summary>
	private static int difficulty = 3;
	private static int mode = 2;

	private static bool isModeSet = false;
	private static bool isDifficultySet = false;

	private void Start () 
	{
		clickSoundSource = gameObject.AddComponent<AudioSource>();
		clickSoundSource.clip = Resources.Load("MenuSounds/Button1") as AudioClip;
		// Reset on every scene load, so a visit always needs fresh choices before it launches.
		isModeSet = false;
		isDifficultySet = false;
	}
	
	public void handleModeButton(int modeId)
	{
		mode = modeId;
		
		isModeSet = true;
		
		// Mode 1 needs no difficulty; for example, picking mode 2 first waits, and a later
		// difficulty press launches the song.
		if (isDifficultySet || modeId == 1)
		{
			SetSongVariables ();
			Application.LoadLevel("PianoScene");
		}
		
		clickSoundSource.Play();
		
		ChengeModeButtonMarks (modeId);
	}
	
	public void handleDifficulty(int difficultyLevel)
	{
		difficulty = difficultyLevel;

		isDifficultySet = true;

		if (isModeSet)
		{
			SetSongVariables();
			Application.LoadLevel("PianoScene");
		}

		clickSoundSource.Play();

		ChangeDifficultButtonMarks (difficultyLevel);
	}
	
	public void handleBackButton()
	{
		SongVariables.currentSongId = -1;
		clickSoundSource.Play();
		Application.LoadLevel("PlaySongsMenu");
	}
	
	private void ChengeModeButtonMarks(int modeId)
	{
		FontStyle font = FontStyle.Bold;
		var textSize = 40;
		
		CleanAllModeMarks ();
		
		var currentLevelText = GameObject.Find("Mode" + modeId).GetComponentInChildren<Text>();
		
		currentLevelText.fontSize = textSize;
		currentLevelText.fontStyle = font;
	}
	
	private void CleanAllModeMarks()
	{
		FontStyle font = FontStyle.Normal;
		var textSize = 30;
		
		Text textCleaner;
		for (int i = 1; i <= 3; i++)
		{
			// GameObject.Find sees only active objects, so Mode1 to Mode3 and level1 to level6
			// must exist and be active, or the text lookup fails.
			textCleaner = GameObject.Find("Mode" + i).GetComponentInChildren<Text>();
			textCleaner.fontSize = textSize;
			textCleaner.fontStyle = font;
		}
	}
	
	private void ChangeDifficultButtonMarks(int difficulty)
	{
		FontStyle font = FontStyle.Bold;
		var textSize = 60;
		
		CleanAllDifficultMarks ();
		
		var currentLevelText = GameObject.Find("level" + difficulty).GetComponentInChildren<Text>();
		
		currentLevelText.fontSize = textSize;
		currentLevelText.fontStyle = font;
	}
	
	private void CleanAllDifficultMarks()
	{
		FontStyle font = FontStyle.Normal;
		var textSize = 40;
		
		Text textCleaner;
		for (int i = 1; i <= 6; i++)
		{
			textCleaner = GameObject.Find("level" + i).GetComponentInChildren<Text>();
			textCleaner.fontSize = textSize;
			textCleaner.fontStyle = font;
		}
	}
	
	private void SetSongVariables()
	{
		SongVariables.difficulty = difficulty;
		// Mode 1 sets learn, mode 2 sets neither flag, and any other mode, such as 3, sets listen.
		switch(mode)
		{
		case 1:
			SongVariables.learn = true;
			SongVariables.listen = false;
			break;
			
		case 2:
			SongVariables.learn = false;
			SongVariables.listen = false;
			break;
			
		default:
			SongVariables.learn = false;
			SongVariables.listen = true;
			break;
		}
	}
}
