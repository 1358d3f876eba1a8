// Stand-in for the CSharpSynth plugin (a software synthesizer, an audio renderer): no audio here.
// Decodes each MIDI short message, keeps the notes sounding and the program of every channel, and
// writes the message as one console line. Thread-safe: the scripts call it from timer threads.
using System.Collections.Generic;
using UnityEngine;

public class CSharpSynthScript : MonoBehaviour
{
	private static readonly object sync = new object();
	private static readonly HashSet<int>[] soundingNotes = NewChannels();
	private static readonly int[] programs = new int[16];

	public static void ShortMessage(int status, int data1, int data2)
	{
		int command = (status >= 0x80 && status <= 0xFF) ? status & 0xF0 : -1;
		int channel = status & 0x0F;
		lock (sync)
		{
			if (command == 0x90 && data2 > 0)
			{
				soundingNotes[channel].Add(data1);
				Debug.Log("Synth: ch=" + channel + " note on " + data1 + " v=" + data2);
			}
			else if (command == 0x80 || command == 0x90)
			{
				// Note on with velocity 0 is a note off.
				soundingNotes[channel].Remove(data1);
				Debug.Log("Synth: ch=" + channel + " note off " + data1);
			}
			else if (command == 0xC0)
			{
				programs[channel] = data1;
				Debug.Log("Synth: ch=" + channel + " program " + data1);
			}
			else
			{
				Debug.Log("Synth: raw " + status + " " + data1 + " " + data2);
			}
		}
	}

	private static HashSet<int>[] NewChannels()
	{
		HashSet<int>[] channels = new HashSet<int>[16];
		for (int i = 0; i < channels.Length; i++)
		{
			channels[i] = new HashSet<int>();
		}
		return channels;
	}
}
