/*
 * Public fields only, set from outside; no behaviour.
 */
using UnityEngine;

public class NoteForAnimation : MonoBehaviour
{
	public float progress;
	public int index;
	public int duration;
	public int playTime;
	public int timeAfter;
}
