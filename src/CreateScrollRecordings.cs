/*
 * Lists recordings as buttons and tracks which one is selected. FillButtonList stores a dictionary
 * whose keys must run from 0 to Count - 1, because buttons are built by index. Choosing a button
 * stores that entry's model id and highlights the button whose label matches its name.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// This class should be attached to contentPanel object.
/// </summary>
public class CreateScrollRecordings : MonoBehaviour
{
    public GameObject recordingsButton;
	public Transform contentPanel;

    private int _currentRecordingId;


	private Dictionary<int, RecordingsModel> recordingsViewList;

    private ScrollRect _rect;

    AudioSource clickSoundSource;


	/// <summary>
	/// Holds the chosen model's id, not the dictionary key; it stays 0 until a button is pressed,
	/// even though the first button is drawn highlighted.
	/// </summary>
	public int CurrentRecordingId {
		get {
			return _currentRecordingId;
		}
		set {
			_currentRecordingId = value;
		}
	}

	public bool IsListEmpty () {
		// Valid only after FillButtonList, since the dictionary is null before that.
		if (recordingsViewList.Count == 0) {
			return true;
		} 
		return false;
	}

    public void Awake()
    {
        clickSoundSource = gameObject.AddComponent<AudioSource>();
        clickSoundSource.clip = Resources.Load("MenuSounds/Button1") as AudioClip;
    }



	public void FillButtonList(Dictionary<int, RecordingsModel> recordings,ScrollRect rect)
	{
		recordingsViewList = recordings;
		_rect = rect;
		GenerateButtons ();
	}


	private void GenerateButtons()
	{
		GameObject[] recordingsButtons = GameObject.FindGameObjectsWithTag("recording-button");
		foreach(var recordingsButton in recordingsButtons)
		{
			Destroy(recordingsButton.gameObject);
		}

		for (int i = 0; i < recordingsViewList.Count; i++) {

			GameObject newButton = Instantiate (recordingsButton) as GameObject;

			RecordingButton button = newButton.GetComponent<RecordingButton> ();
			button.nameLabel.text = recordingsViewList[i].name;

			// The key travels as a byte, so keys above 255 wrap, e.g. 256 becomes 0.
			AddListener (button.button, (byte)i);
			newButton.transform.SetParent (contentPanel, false);
			newButton.tag = "recording-button";

            //paint first one
            if (i == 0)
            {
                button.GetComponent<Image>().color = Color.black;
            }

		}
	}
	
	private void AddListener(Button button, byte id)
	{
		button.onClick.AddListener(delegate
		                           {
            ChooseRecording(id);
		}); 
	}

	private void ChooseRecording(byte recordingId)
	{
        clickSoundSource.Play();
        foreach (KeyValuePair<int, RecordingsModel> recording in recordingsViewList){
            if (recording.Key == recordingId){
				_currentRecordingId = recording.Value.id;
                RecordingButton[] buttons = FindObjectsOfType<RecordingButton>();
                foreach(RecordingButton button in buttons) {
                    Color color = new Color();
                    // Every button is first reset to the hex colour, then the match is painted
                    // black; two recordings with the same name are both highlighted.
                    Color.TryParseHexString("103456FF", out color);
                    button.GetComponent<Image>().color = color;
                    if (button.GetComponentInChildren<Text>().text.Equals(recording.Value.name))
                    {
                        button.GetComponent<Image>().color = Color.black;
                    }
                }
            }
        }
	}

}
