/*
 * Pages through the sprites in the tutorial_photos/green resources folder, starting at index 0
 * with the Left button disabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorialUtils : MonoBehaviour {

    private Sprite[] _photos;

    private int _currentPhotoNumber;

    void Start() {
        _photos = Resources.LoadAll<Sprite>("tutorial_photos/green");
        _currentPhotoNumber = 0;
        GameObject.Find("Picture").GetComponent<Image>().sprite = _photos[_currentPhotoNumber];
        GameObject.Find("Left").GetComponent<Button>().interactable = false; 
    }


    /// <summary>
    /// Left is disabled again on reaching index 0, so the button cannot move the index below 0.
    /// </summary>
    public void ChangePictureLeft() {
        GameObject.Find("Right").GetComponent<Button>().interactable = true; 
        _currentPhotoNumber --;
        if (_currentPhotoNumber == 0) {
            GameObject.Find("Left").GetComponent<Button>().interactable = false; 
        }
        GameObject.Find("Picture").GetComponent<Image>().sprite = _photos[_currentPhotoNumber];
    }

    /// <summary>
    /// Stepping past the last picture loads PianoScene instead of indexing the array. With three
    /// photos, pressing Right on index 2 makes it 3, equal to the length, and leaves the tutorial.
    /// </summary>
    public void ChangePictureRight() {
        GameObject.Find("Left").GetComponent<Button>().interactable = true; 
        _currentPhotoNumber ++;
        if (_currentPhotoNumber  == _photos.Length) {
            Application.LoadLevel("PianoScene");
        } else {
            GameObject.Find("Picture").GetComponent<Image>().sprite = _photos[_currentPhotoNumber];
        }
    }
    
}
