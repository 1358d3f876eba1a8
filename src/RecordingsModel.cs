/*
 * Serializable pairing of a recording's id with its display name.
 */
using System;

[Serializable]
public class RecordingsModel {
	public int id;
	public string name;
}
