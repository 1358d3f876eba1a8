/*
 * Handles the song-category menu: on Awake it shows the player's cash in the "Cash" text and
 * readies a click sound, and each button plays that sound before acting. The back button returns
 * to PianoScene. The four category buttons each pass a fixed index, 0 to 3, to the
 * CategoryController found in the scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class SongsMenuButtonHandler : MonoBehaviour 
{
    private AudioSource clickSoundSource;

	public void Awake()
	{
        clickSoundSource = gameObject.AddComponent<AudioSource>();
        clickSoundSource.clip = Resources.Load("MenuSounds/Button1") as AudioClip; 

		GameObject.Find ("Cash").GetComponent<Text>().text = PaymentVariables.GetPlayersCash().ToString();
	}

	public void BackButton()
	{
        clickSoundSource.Play();
	    Application.LoadLevel ("PianoScene");
	}

	public void Category0Button()
	{
        clickSoundSource.Play();
        CategoryController control = GameObject.Find("CategoryController").GetComponent<CategoryController>();
        control.changeCategory(0);
    }

    public void Category1Button()
    {
        clickSoundSource.Play();
        CategoryController control = GameObject.Find("CategoryController").GetComponent<CategoryController>();
        control.changeCategory(1);
    }

    public void Category2Button()
    {
        clickSoundSource.Play();
        CategoryController control = GameObject.Find("CategoryController").GetComponent<CategoryController>();
        control.changeCategory(2);
    }

    public void Category3Button()
    {
        clickSoundSource.Play();
        CategoryController control = GameObject.Find("CategoryController").GetComponent<CategoryController>();
        control.changeCategory(3);
    }

    public void SliderBar()
	{
		
	}

}
