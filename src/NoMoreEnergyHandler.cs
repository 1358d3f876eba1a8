/*
 * Component whose Start and RefillEnergy both have empty bodies.
 */
using UnityEngine;

public class NoMoreEnergyHandler : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{

	}

	public void RefillEnergy () 
	{
	}
}
