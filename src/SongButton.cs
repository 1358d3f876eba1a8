/*
 * Holds the scene references for one song entry: its button, name and percentage labels, three
 * star images, lock image and price display.
 */
using UnityEngine;
using UnityEngine.UI;

public class SongButton : MonoBehaviour {

    public Button button;

    public Text nameLabel;
    public Text percentageLabel;
    public Image star1field;
    public Image star2field;
    public Image star3field;
    public Image locked;

    public Image priceIcon;
    public Text price;

}
