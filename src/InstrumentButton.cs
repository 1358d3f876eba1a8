/*
 * Holds Inspector references to one instrument entry's button, label and images.
 */
using UnityEngine;
using UnityEngine.UI;

public class InstrumentButton : MonoBehaviour 
{
	public Button button;

	public Text nameLabel;

	public Image image;
	public Image locked;
}
