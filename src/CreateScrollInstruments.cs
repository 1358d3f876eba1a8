/*
 * Builds one page of instrument buttons from a dictionary keyed by position. FillButtonList stores
 * the dictionary and page number, GenerateButtons removes the old tagged buttons and works out the
 * key range, and a coroutine creates the new buttons. Tapping an unlocked instrument makes it
 * current and opens PianoScene; a locked one goes to the buy screen.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// This class should be attached to contentPanel object.
/// </summary>
public class CreateScrollInstruments : MonoBehaviour
{
    public GameObject instrumentButton;
    public Transform contentPanel;
    public Sprite[] textures;


    private Dictionary<int, InstrumentsModel> instrumentViewList;
    private static Sprite icon;

    private ScrollRect _rect;

	AudioSource clickSoundSource;



    public void Awake(){

        clickSoundSource = gameObject.AddComponent<AudioSource>();
        clickSoundSource.clip = Resources.Load("MenuSounds/Button1") as AudioClip;
		GameObject.Find ("Cash").GetComponent<Text> ().text = PaymentVariables.GetPlayersCash ().ToString ();
    }

    public void FillButtonList(Dictionary<int, InstrumentsModel> instruments,ScrollRect rect, int part)
    {
        instrumentViewList = instruments;
        _rect = rect;
        GenerateButtons(part);
    }


    private void GenerateButtons(int partNumber)
    {
        int instrumentsPerPage = 5;
        // Integer division: 25 instruments give parts 5, and 24 give 4.
        int parts = instrumentViewList.Count / instrumentsPerPage;

        GameObject[] instrumentsButtons = GameObject.FindGameObjectsWithTag("instrument-button");
        foreach (var instrumentsButton in instrumentsButtons)
        {
            Destroy(instrumentsButton.gameObject);
        }

        int instrumentEndIndex;

        // Page 5 always runs to the last key of the dictionary. Page 0 with parts 5 covers keys 1 to 5,
        // since the start adds 1 and the end is exclusive.
        if (partNumber == 5){
            instrumentEndIndex = instrumentViewList.Count + 1;
        }
        else {
            instrumentEndIndex = partNumber * parts + parts + 1;
        }

        StartCoroutine(DelayedGenerateButtons(0f, 1 + (partNumber * parts), instrumentEndIndex));
    }


    IEnumerator DelayedGenerateButtons(float time, int indexBegin, int indexEnd)
    {
        // Even a zero wait resumes on a later frame, after the buttons destroyed above are gone.
        yield return new WaitForSeconds(time);

        for (int i = indexBegin; i < indexEnd; i++)
        {
            GameObject newButton = Instantiate(instrumentButton) as GameObject;

            InstrumentButton button = newButton.GetComponent<InstrumentButton>();
            button.GetComponentInParent<Image>().sprite = textures[PianoTouchScript.version];

            // Every key in the range must exist, or the dictionary indexer throws.
            if (PaymentVariables.IsInstrumentEnable(instrumentViewList[i].id))
            {
                button.locked.enabled = false;
            }



            button.nameLabel.text = instrumentViewList[i].name;
            icon = Resources.Load<Sprite>("instrument_icons/" + instrumentViewList[i].id);
            button.image.sprite = icon;
            // Ids are cast to byte, so they must stay within 0 to 255; 256 would become 0.
            AddListener(button.button, (byte)instrumentViewList[i].id);
            newButton.transform.SetParent(contentPanel, false);
            newButton.tag = "instrument-button";

            //after all buttons are generated - play opening sound
            if (i == indexEnd - 1)
            {
                // Plays only when the last key of the range is built; an empty range plays
                // nothing.
                var openingSound = gameObject.AddComponent<AudioSource>();
                openingSound.clip = Resources.Load("MenuSounds/Open") as AudioClip;
                openingSound.Play();

            }

        }

    }

    private void AddListener(Button button, byte id)
    {
        button.onClick.AddListener(delegate
        {
            SwitchInstrument(id);
        });
    }

    private void SwitchInstrument(byte instrumentId) //id of instrument
    {
		clickSoundSource.Play ();
        
        if (PaymentVariables.IsInstrumentEnable(instrumentId))
        {
            SongVariables.currentInstrumentId = instrumentId;
            Application.LoadLevel("PianoScene");
        }
        else
        {
            BuyMenuButtonHandler.productId = (int)instrumentId;
            BuyMenuButtonHandler.isThatASong = false;

            Application.LoadLevel("BuyScene");

        }
    }

}
