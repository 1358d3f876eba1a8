/*
 * Pages the instrument list left and right with the Left and Right buttons and plays a click
 * sound. The Back button returns to PianoScene. Each page change asks InstrumentInitializer to
 * rebuild the list and enables or disables the arrow buttons at either end.
 */
using UnityEngine;
using UnityEngine.UI;

public class InstrumentMenuButtonHandler : MonoBehaviour {

	private AudioSource clickSoundSource;

	/// <summary>
	/// Every visit starts on page 0.
	/// </summary>
	private int currentPart = 0;
	private int numberOfParts = 5;

	private InstrumentInitializer initializer;
	
	// Use this for initialization
	public void Start () 
	{
		clickSoundSource = gameObject.AddComponent<AudioSource>();
		clickSoundSource.clip = Resources.Load("MenuSounds/Button1") as AudioClip;
		initializer = GameObject.Find("InstrumentController").GetComponent<InstrumentInitializer>();

		GameObject.Find("Left").GetComponent<Button>().interactable = false;
	}
	
	public void HandleBackButton()
	{
		clickSoundSource.Play();
		Application.LoadLevel("PianoScene");
	}


	public void HandleLeftButton()
	{
		GameObject.Find("Right").GetComponent<Button>().interactable = true;
		if (currentPart > 0)
		{
			clickSoundSource.Play();
			currentPart--;
			if (currentPart == 0)
			{
				GameObject.Find("Left").GetComponent<Button>().interactable = false;
			}
			initializer.Initialize (currentPart);
		}
	}
	
	public void HandleRightButton()
	{
		GameObject.Find("Left").GetComponent<Button>().interactable = true;
		if (currentPart < numberOfParts)
		{
			currentPart++;
			initializer.Initialize (currentPart);
			if (currentPart == numberOfParts)
			{
				GameObject.Find("Right").GetComponent<Button>().interactable = false;
			}

			clickSoundSource.Play();
		}
	}
}
