using System;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;

public class NoteRectsUtils : MonoBehaviour
{

	public int[] midiNote = new int[] { 21,  23,  24,  26,  28,  29,  31,  33,  35,  36,  38,  40,  41,  43,  45,  47,  48,  50,  52,  53,  55,  57,  59,  60,  62,  64,  65,  67,  69,  71,  72,  74,  76,  77,  79,  81,  83,  84,  86,  88,  89,  91,  93,  95,  96,  98,  100,  101,  103,  105,  107,  108,
		22,  25,  27,  30,  32,  34,  37,  39,  42,  44,  46,  49,  51,  54,  56,  58,  61,  63,  66,  68,  70,  73,  75,  78,  80,  82,  85,  87,  90,  92,  94,  97,  99,  102,  104,  106 };

	/*
 * Generates list of NoteRect class elements
 * out of song string
 * needs time to compute - so it should be used 
 * asynchronously
 * */
	public List<NoteRect> GenerateNotesFromString (string notesString, float oneBeatTime)
	{
		try {
			//List to store notes in order
			List<NoteRect> noteRects = new List<NoteRect> ();

			//Splitting string into lines
			string[] split = notesString.Split (new string[] {
				"\r\n",
				"\n"
			}, StringSplitOptions.None);

			//Dictionary to iterate over lines
			Dictionary<int, string> noteAndTimeDictionary = new Dictionary<int, string> ();

			int index = 0;
			foreach (var item in split) {
				if (!item.Equals (string.Empty) && !item.Equals (" ")) {
					noteAndTimeDictionary.Add (index++, item);
				}
			}

			//Iterating over dictionary to set necessary fields
			for (int i = 0; i < noteAndTimeDictionary.Count; i++) {
				//spliting note line into single values for easier access
				string[] splitedNote = noteAndTimeDictionary [i].Split (' ');
				if (splitedNote.Length == 5) {
					int timeStamp = int.Parse (splitedNote [0]);
					string noteOn = splitedNote [1];

					int midiNote = int.Parse (splitedNote [3].Substring (2));
					string velocity = splitedNote [4];

					int id = Array.IndexOf (this.midiNote, midiNote);
					//when note is On then we need to set noteRect on the first place of list
					if (noteOn.Equals ("On") && !velocity.Equals ("v=0")) {
						NoteRect noteRectFirst = new NoteRect (id);
						noteRectFirst.PlayTime = (int)(timeStamp * oneBeatTime);

						noteRectFirst.EndTime = noteRectFirst.PlayTime + (int)(220 * oneBeatTime);
						noteRects.Add (noteRectFirst);
					} 
					//when note is Off command then we need to search for square of its key which hasn't got End Time set and give it End Time
					else if (noteOn.Equals ("Off") || (noteOn.Equals ("On") && velocity.Equals ("v=0"))) {
						for (int j = 0; j < noteRects.Count; j++) {
							if (!noteRects [j].IsEndTimeSet && noteRects [j].PlayTime < timeStamp * oneBeatTime && noteRects [j].ParentKeyId == id) {
								noteRects [j].EndTime = (int)(timeStamp * oneBeatTime);
								noteRects [j].IsEndTimeSet = true;
							}
						}
					}
				}
			}
			return noteRects;
		} catch (Exception) {
			Debug.Log ("Song generator exception. Propably bad note format in song string input");
			SongVariables.currentSongId = -1;
			Thread.CurrentThread.Abort ();       
			return null;
		}
	}

	/*
	 * This rescaling is 
	 * neccessary for different tempos
	 * and different screens.
	 * */
	public void CalculateNoteSize (List<NoteRect> noteRects, int animationSpaceSize, int beatsPerAnimationSpace)
	{
		float conversionRatio = (float)animationSpaceSize / beatsPerAnimationSpace;

		foreach (NoteRect rect in noteRects) {
			int countedTime = rect.EndTime - rect.PlayTime;
			rect.Height = countedTime * conversionRatio;
		}
	}

	public float CalculateTempo (float tempo, int difficulty)
	{
		switch (difficulty) {
		case 1:
			return tempo / 2;
		case 2:
			return tempo / 1.5f;
		case 3:
			return tempo;
		case 4:
			return tempo * 2;
		case 5:
			return tempo * 2.5f;

		default:
			return tempo * 3f;
		}
	}

	public int CountScore (List<NoteRect> noteRects)
	{
		int correct = 0;
		foreach (NoteRect note in noteRects) {
			if (note.Score > -4) {
				correct++;
			}
		}
		return (int)((float)correct / noteRects.Count * 100);
	}
	public int CountStars(List<NoteRect> noteRects)
	{
		int score = CountScore (noteRects);
		int stars;
		if (score > 90) {
			stars = 3;
		} else if (score < 30) {
			stars = 1;
		} else {
			stars = 2;
		}
		return stars;
	}
}
