/*
 * Builds the song list for one category. FillButtonList turns that category's songs into view
 * entries with formatted text and star sprites, then GenerateButtons replaces the tagged buttons
 * with new ones sorted by id. Owned songs show progress and stars, others show a lock and price. A
 * click opens DifficultyScene for an owned song or hands the id to the buy screen.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// This class should be attached to contentPanel object.
/// </summary>
public class CreateScrollButtons : MonoBehaviour
{
    public GameObject songButton;
    public Transform contentPanel;

    //songs to load
    private List<SongView> songViewList;

    /// <summary>
    /// Loaded in Awake; stars[0] fills an earned star slot and stars[1] an unearned one.
    /// </summary>
    private Sprite[] stars;
    /// <summary>
    /// Background sprite per game version, indexed by PianoTouchScript.version, so it needs an
    /// entry for every version in use.
    /// </summary>
    public Sprite[] textures;

	AudioSource clickSoundSource;



    public void Awake(){
      stars = Resources.LoadAll<Sprite>("SongStars");

	  clickSoundSource = gameObject.AddComponent<AudioSource>();
	  clickSoundSource.clip = Resources.Load("MenuSounds/Button1") as AudioClip;
    }

    public void FillButtonList(List<SongModel> songModels, int category)
    {
        songViewList = new List<SongView>();

        foreach (SongModel song in songModels){
            if(song.Category == category)
            {
                SongView songView = new SongView();
                songView.id = song.Id;
                songView.name = song.Name + " - " + song.Author;
                songView.percentage = song.Percentage.ToString() + "%";
                songView.price = song.Price;

                // Stars 2 gives star1 and star2 stars[0] and star3 stars[1]; any value other than
                // 1 to 3 shows all three unearned.
                if(song.Stars == 3)
                {
                    songView.star3 = stars[0];
                    songView.star2 = stars[0];
                    songView.star1 = stars[0];
                }
                else if(song.Stars == 2)
                {
                    songView.star3 = stars[1];
                    songView.star2 = stars[0];
                    songView.star1 = stars[0];
                }
                else if (song.Stars == 1)
                {
                    songView.star3 = stars[1];
                    songView.star2 = stars[1];
                    songView.star1 = stars[0];
                }
                else 
                {
                    songView.star3 = stars[1];
                    songView.star2 = stars[1];
                    songView.star1 = stars[1];
                }
                songViewList.Add(songView);
            }
        }
        GenerateButtons();
    }

    private void GenerateButtons()
    {
        // Destroy takes effect only at the end of the frame, and the new buttons get their tag
        // after this search, so only the previous list is removed.
        GameObject[] songsButtons = GameObject.FindGameObjectsWithTag("song-button");
        foreach (var songsButton in songsButtons)
        {
            Destroy(songsButton.gameObject);
        }

        GameObject.Find("Scrollbar").GetComponent<Scrollbar>().value = 0.5f;

        songViewList.Sort(delegate(SongView x, SongView y)
        {
            return Math.Sign(x.id.CompareTo(y.id));
        });
        List<int> playersSongs = PaymentVariables.GetPlayerSongs();
        foreach (var song in songViewList)
        {
            GameObject newButton = Instantiate(songButton) as GameObject;
            SongButton button = newButton.GetComponent<SongButton>();
            button.GetComponentInParent<Image>().sprite = textures[PianoTouchScript.version];
            button.nameLabel.text = song.name;
            button.percentageLabel.text = song.percentage;
            button.price.text = song.price.ToString();
            // Ownership is read once per rebuild here and checked again on click in PlaySong.
            if(playersSongs.Contains(song.id))
            {
                button.locked.enabled = false;
                button.price.enabled = false;
                button.priceIcon.enabled = false;
            }
            else
            {
                button.percentageLabel.enabled = false;
                button.star1field.enabled = false;
                button.star2field.enabled = false;
                button.star3field.enabled = false;
            }
            button.star1field.sprite = song.star1;
            button.star2field.sprite = song.star2;
            button.star3field.sprite = song.star3;
            // Registering through a helper gives each listener its own copy of the id instead of a
            // shared loop variable.
            AddListener(button.button, song.id);
            newButton.transform.SetParent(contentPanel, false);
            newButton.tag = "song-button";
			button.enabled = false;
        }
    }

    private void AddListener(Button button, int id)
    {
        button.onClick.AddListener(delegate
        {
            PlaySong(id);
        });
    }

   private void PlaySong(int songId) // id of actual song
    {
		clickSoundSource.Play ();
        List<int> playersSongs = PaymentVariables.GetPlayerSongs();
        if (playersSongs.Contains(songId))
        {
            SongVariables.currentSongId = songId;
            Application.LoadLevel("DifficultyScene");
        }
        else
        {
            // The buy screen reads these statics in its Start, so they must be set before the
            // scene loads.
            BuyMenuButtonHandler.productId = songId;
            BuyMenuButtonHandler.isThatASong = true;

            Application.LoadLevel("BuyScene");

        }


    }

}
