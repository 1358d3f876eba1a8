/*
 * GUIAnimSystem subclass that adds only empty Start and Update methods.
 */
using UnityEngine;

public class GEAnimSystem : GUIAnimSystem
{

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
