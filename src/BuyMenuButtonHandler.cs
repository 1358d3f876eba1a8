/*
 * Shows and completes a purchase for the item picked in a list scene, which sets the static
 * productId and isThatASong before loading this scene. Start fills the cash, price and title
 * labels and disables buying when the player can't afford it. BuyButton spends the coins, unlocks
 * the item and moves on to the next scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuyMenuButtonHandler : MonoBehaviour {

	public static int productId;
	public static bool isThatASong;

	private int price;
	AudioSource clickSoundSource;

	public void Start(){
		clickSoundSource = gameObject.AddComponent<AudioSource>();
		clickSoundSource.clip = Resources.Load("MenuSounds/Button1") as AudioClip;
		GameObject.Find ("Cash").GetComponent<Text> ().text = PaymentVariables.GetPlayersCash ().ToString ();

		if (isThatASong){

			var song = SongTextDatabase.Instance ().GetSongById (productId);

			price = song.Price;
			GameObject.Find("Price").GetComponent<Text> ().text = price.ToString();
			GameObject.Find("SongTitle").GetComponent<Text>().text = song.Name;
			GameObject.Find("Author").GetComponent<Text>().text = song.Author;
		}
		else {
			price = 20;
			var instruments = new InstrumentInitializer().getAllInstrumentModels();
			// The instrument is looked up at productId + 1, so productId 3 reads entry 4.
			InstrumentsModel instrument = instruments[(productId + 1)];

			GameObject.Find("Price").GetComponent<Text> ().text = "20";
			GameObject.Find("SongTitle").GetComponent<Text>().text = instrument.name;
			GameObject.Find("Author").GetComponent<Text>().enabled = false;
		}

		// Equal cash is enough: 20 coins against a price of 20 leaves the button usable. Disabling
		// the Button component makes taps do nothing.
		if (price > PaymentVariables.GetPlayersCash ()) {
			GameObject.Find ("BuyButton").GetComponent<Button> ().enabled = false;
		}
		
	}

    public void BuyButton(){
		clickSoundSource.Play ();

		// Coins are taken before the item is unlocked; a bought instrument also becomes current
		// before the piano loads.
		PaymentVariables.SumtractPlayersCash(price);
		
		if (isThatASong){
			PaymentVariables.SetSongEnable(productId);
			Application.LoadLevel("PlaySongsMenu");
		}
		else {

			PaymentVariables.SetInstrumentEnable(productId);
			SongVariables.currentInstrumentId = (byte)productId;
			Application.LoadLevel("PianoScene");
		}
	}

	public void BackButton(){
		clickSoundSource.Play ();
		if (isThatASong) {
			
			Application.LoadLevel("PlaySongsMenu");
		} 
		else {
			Application.LoadLevel("InstrumentsScene");
		}
	}
}
