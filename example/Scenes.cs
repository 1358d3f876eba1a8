/*
 * The game's scenes, built as Unity's editor would have saved them: each object with its scripts, the
 * Inspector fields set (prefabs, one blank sprite per app variant in each sprite array, clips) and each
 * button wired to its handler. Build makes the scene a level load names.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Build picks a scene by its name, and the private helpers below create one GameObject per call
/// with a single component. Piano and SliderMoved are the state that Program's press, release and
/// slider commands read back after a scene is built.
/// </summary>
public static class Scenes
{
	/// <summary>The piano of the scene on screen, if it has one.</summary>
	public static PianoTouchScript Piano;

	/// <summary>What a drag of each slider reaches, by the slider holder's name.</summary>
	public static readonly Dictionary<string, Action> SliderMoved = new Dictionary<string, Action> ();

	/// <summary>Where the connection check asks: this machine, where nothing answers.</summary>
	public static string ConnectionCheckAddress = "http://127.0.0.1:9/";

	public static void Build (string scene)
	{
		Console.WriteLine ("Scene: " + scene);
		// Emptied first so that a slider command can only reach holders of the scene being built.
		// Only BuildScheduler fills it again, so every other scene leaves it empty.
		SliderMoved.Clear ();
		// An unknown name prints a line and returns from inside the switch, so it skips the
		// BackButtonExit step below and builds nothing.
		switch (scene) {
		case "PianoScene":
			BuildPiano ();
			break;
		case "PlaySongsMenu":
			BuildSongsMenu ();
			break;
		case "DifficultyScene":
			DifficultySceneButtonHandler difficulty = Add<DifficultySceneButtonHandler> ("DifficultySceneButtonHandler");
			for (int mode = 1; mode <= 3; mode++) {
				// A copy for each pass of the loop. Without it, every lambda would share the loop
				// variable and see its final value, 4, so all three buttons would call
				// handleModeButton(4).
				int chosen = mode;
				// The label is taken from the array at mode - 1, so Mode1 reads "Learn", Mode2
				// reads "Play" and Mode3 reads "Listen". A click command can use either the name
				// or this label.
				Button ("Mode" + mode, () => difficulty.handleModeButton (chosen), null, new string[] { "Learn", "Play", "Listen" } [mode - 1]);
			}
			for (int level = 1; level <= 6; level++) {
				int chosen = level;
				// Each button is labelled with its number, "1" to "6", so "click 3" reaches the
				// button named level3 through its label.
				Button ("level" + level, () => difficulty.handleDifficulty (chosen), null, level.ToString ());
			}
			Button ("Back", difficulty.handleBackButton);
			Image ("Background");
			VersionControlDifficulty difficultySkin = Add<VersionControlDifficulty> ("VersionControlDifficulty");
			// Each skin field gets a fresh array of four sprites from Skins. Two fields given the
			// same name still hold separate Sprite objects.
			difficultySkin.buttonsRects = Skins ("mode button");
			difficultySkin.buttonsSquare = Skins ("level button");
			difficultySkin.backgrounds = Skins ("background");
			break;
		case "BuyScene":
			BuyMenuButtonHandler buy = Add<BuyMenuButtonHandler> ("BuyMenuButtonHandler");
			Label ("Cash");
			Label ("SongTitle");
			Label ("Author");
			Label ("Price");
			Button ("BuyButton", buy.BuyButton, null, "Buy");
			Button ("Back", buy.BackButton);
			Image ("Background");
			VersionControlBuyMenu buySkin = Add<VersionControlBuyMenu> ("VersionControlBuyMenu");
			buySkin.buttons = Skins ("buy button");
			buySkin.backgrounds = Skins ("background");
			break;
		case "InstrumentsScene":
			BuildInstruments ();
			break;
		case "RecordingsScene":
			BuildRecordings ();
			break;
		case "ResultScene":
			ResultSceneButtonHandler result = Add<ResultSceneButtonHandler> ("ResultSceneButtonHandler");
			Add<ResultSceneUtils> ("ResultSceneUtils");
			Label ("SongTitle");
			Label ("Author");
			Label ("Percentage");
			Label ("Cash");
			Image ("Star1");
			Image ("Star2");
			Image ("Star3");
			Button ("Try again!", result.HandleRepeatButton);
			Button ("Back", result.HandleBackButton);
			// These three buttons are given no handler here, so Button adds no listener to them.
			Button ("Save record", null);
			Button ("ButtonYes", null, null, "Yes");
			Button ("ButtonNo", null, null, "No");
			Image ("Backgroundd");
			VersionControlResult2 resultSkin = Add<VersionControlResult2> ("VersionControlResult2");
			resultSkin.buttons = Skins ("result button");
			resultSkin.backgrounds = Skins ("background");
			break;
		case "ResultLearnScene":
			ResultLearnButtonHandler learnResult = Add<ResultLearnButtonHandler> ("ResultLearnButtonHandler");
			Label ("SongTitle");
			Label ("Author");
			Button ("Play Mode", learnResult.HandlePlayModeButton);
			Button ("Try again!", learnResult.HandleRepeatButton);
			Button ("Try another", learnResult.HandleTryAnother);
			Button ("Back", learnResult.HandleBackButton);
			Image ("Background");
			VersionControlResult learnSkin = Add<VersionControlResult> ("VersionControlResult");
			learnSkin.buttons = Skins ("result button");
			learnSkin.backgrounds = Skins ("background");
			break;
		case "TutorialScene":
			TutorialButtonHandler tutorial = Add<TutorialButtonHandler> ("TutorialButtonHandler");
			Add<TutorialUtils> ("TutorialUtil");
			Image ("Picture");
			Button ("Left", tutorial.HandleLeftButton);
			Button ("Right", tutorial.HandleRightButton);
			Button ("Back", tutorial.HandleBackButton);
			Image ("Background");
			Add<VersionControlTutorial> ("VersionControlTutorial").backgrounds = Skins ("background");
			break;
		case "SchedulerScene":
			BuildScheduler ();
			break;
		case "Comercial":
			ComercialSceneUtils commercial = Add<ComercialSceneUtils> ("ComercialSceneUtils");
			// This is the only label built with text. Every other Label call in Build leaves its
			// text empty.
			Label ("Title", "Watch an ad for 5 coins");
			Image ("Note");
			Button ("Continue", commercial.continueButtonHandler);
			Button ("FullVersion", commercial.FullVersionButtonHandler, null, "Full version");
			Add<AnaliticsCommercial> ("Analitics").prefabs = AnalyticsPrefabs ();
			Image ("Background");
			VersionControllComercialBreak commercialSkin = Add<VersionControllComercialBreak> ("VersionControllComercialBreak");
			commercialSkin.backgrounds = Skins ("background");
			commercialSkin.buttons = Skins ("continue button");
			// The commercial break gets this component instead of BackButtonExit, because of the
			// check after the switch.
			Add<BackButtonDoNothin> ("BackButtonDoNothin");
			break;
		default:
			Console.WriteLine ("no scene " + scene);
			return;
		}
		// Every scene that Build knows, except Comercial, ends with a BackButtonExit object at the
		// root.
		if (scene != "Comercial") {
			Add<BackButtonExit> ("BackButtonExit");
		}
	}

	private static void BuildPiano ()
	{
		GameObject piano = new GameObject ("Piano");
		// The new component is stored in the static field, where Program's press and release
		// commands find it.
		Piano = piano.AddComponent<PianoTouchScript> ();
		SongRecorder recorder = piano.AddComponent<SongRecorder> ();
		// Key i is named after midiNote[i]; for example, the key for MIDI note 60 is named Key60.
		// Program turns a note back into i with Array.IndexOf on the same table, so "press 60"
		// lands on keys[i].
		int[] midiNote = new NoteRectsUtils ().midiNote;
		Piano.keys = new Image[midiNote.Length];
		for (int i = 0; i < midiNote.Length; i++) {
			Piano.keys [i] = Image ("Key" + midiNote [i], piano);
		}
		Add<MainAd> ("MainAd");
		Add<BannerAd> ("BannerAd");
		Add<NotificationsScript> ("NotificationsScript");
		Add<AnalyticsTracker> ("AnalyticsTracker").prefabs = AnalyticsPrefabs ();
		Add<InternetConnectionsUtils> ("InternetConnectionsUtils").address = ConnectionCheckAddress;
		Add<GEAnimSystem> ("GEAnimSystem");

		// These lambdas read the static Piano when clicked, not when built, so they use whatever
		// piano the field holds at that time.
		Button ("Songs", () => Piano.OpenScreen ("PlaySongsMenu"));
		Button ("Instruments", () => Piano.OpenScreen ("InstrumentsScene"));
		Button ("Recordings", () => Piano.OpenScreen ("RecordingsScene"));
		Button ("Record", recorder.StartRecording);
		Button ("PauseRecording", recorder.PauseRecording);
		Button ("Resume", recorder.UnpauseRecording);
		Button ("Stop", recorder.StopRecording);

		GameObject panel = new GameObject ("MenuPanel");
		CPanel cPanel = panel.AddComponent<CPanel> ();
		cPanel.show = "show";
		cPanel.hide = "hide";
		Animation animation = panel.AddComponent<Animation> ();
		// The clip names are the same strings given to cPanel.show and cPanel.hide, so the panel's
		// show and hide name clips that exist.
		animation.AddClip ("show", 0.5f);
		animation.AddClip ("hide", 0.5f);
		GEAnim geAnim = panel.AddComponent<GEAnim> ();
		Button ("Tutorial", () => Piano.OpenScreen ("TutorialScene"), panel);
		Button ("Planner", () => Piano.OpenScreen ("SchedulerScene"), panel);
		Button ("Close", () => {
			cPanel.SetActive (false);
			geAnim.Anim_Out_Move ();
		}, panel);
		// The panel is hidden only after its three buttons have been attached. Show skips inactive
		// objects, so Tutorial, Planner and Close stay out of the listing until Menu activates the
		// panel.
		panel.SetActive (false);
		// Menu is built after the panel and stays at the root, so it is the only way shown here to
		// bring the panel back.
		Button ("Menu", () => {
			cPanel.SetActive (true);
			geAnim.Anim_In_Move ();
		});
	}

	private static void BuildSongsMenu ()
	{
		SongsMenuButtonHandler handler = Add<SongsMenuButtonHandler> ("SongsMenuButtonHandler");
		Add<CategoryController> ("CategoryController");
		Label ("Cash");

		Transform content;
		// The creator sits on the ScrollView object, and content is that object's child named
		// Content. The creator is told where to place its entries.
		CreateScrollButtons creator = ScrollView<CreateScrollButtons> (out content);
		creator.contentPanel = content;
		creator.textures = Skins ("song button");

		GameObject prefab = ListEntry ("SongButton");
		SongButton songButton = prefab.AddComponent<SongButton> ();
		songButton.button = prefab.GetComponent<Button> ();
		// This runs before the Percentage and Price labels are added. At this point the Name label
		// from ListEntry is the only Text under the entry.
		songButton.nameLabel = prefab.GetComponentInChildren<Text> ();
		songButton.percentageLabel = Label ("Percentage", "", prefab);
		songButton.star1field = Image ("Star1", prefab);
		songButton.star2field = Image ("Star2", prefab);
		songButton.star3field = Image ("Star3", prefab);
		songButton.locked = Image ("Locked", prefab);
		songButton.locked.sprite = new Sprite { name = "lock" };
		songButton.priceIcon = Image ("PriceIcon", prefab);
		songButton.priceIcon.sprite = new Sprite { name = "coin" };
		songButton.price = Label ("Price", "", prefab);
		// The entry is made into a prefab only once all its children and fields are set, and is
		// then handed to the creator.
		Engine.MakePrefab (prefab);
		creator.songButton = prefab;

		Scrollbar (creator.gameObject);
		// The array order ties Category0 to Category0Button, Category1 to Category1Button, and so
		// on through Category3.
		UnityAction[] categories = { handler.Category0Button, handler.Category1Button, handler.Category2Button, handler.Category3Button };
		for (int i = 0; i < categories.Length; i++) {
			Button ("Category" + i, categories [i]);
		}
		Button ("Back", handler.BackButton);
		Image ("Background");
		VersionControlSongMenu skin = Add<VersionControlSongMenu> ("VersionControlSongMenu");
		skin.buttons = Skins ("category button");
		skin.sliders = Skins ("scrollbar");
		skin.backgrounds = Skins ("background");
		Add<PlaySongsAd> ("PlaySongsAd");
	}

	private static void BuildInstruments ()
	{
		Add<InstrumentInitializer> ("InstrumentController");
		InstrumentMenuButtonHandler handler = Add<InstrumentMenuButtonHandler> ("InstrumentMenuButtonHandler");
		Label ("Cash");

		Transform content;
		CreateScrollInstruments creator = ScrollView<CreateScrollInstruments> (out content);
		creator.contentPanel = content;
		creator.textures = Skins ("instrument button");

		GameObject prefab = ListEntry ("InstrumentButton");
		InstrumentButton instrumentButton = prefab.AddComponent<InstrumentButton> ();
		instrumentButton.button = prefab.GetComponent<Button> ();
		// As in the songs menu, Name is the only Text under the entry. Icon and Locked, added
		// next, are Images.
		instrumentButton.nameLabel = prefab.GetComponentInChildren<Text> ();
		instrumentButton.image = Image ("Icon", prefab);
		instrumentButton.locked = Image ("Locked", prefab);
		instrumentButton.locked.sprite = new Sprite { name = "lock" };
		Engine.MakePrefab (prefab);
		creator.instrumentButton = prefab;

		Button ("Left", handler.HandleLeftButton);
		Button ("Right", handler.HandleRightButton);
		Button ("Back", handler.HandleBackButton);
		Image ("Background");
		VersionControlInstrumentMenu skin = Add<VersionControlInstrumentMenu> ("VersionControlInstrumentMenu");
		skin.back = Skins ("arrow");
		skin.backgrounds = Skins ("background");
	}

	private static void BuildRecordings ()
	{
		YourRecordingButtonHander handler = Add<YourRecordingButtonHander> ("YourRecordingButtonHander");
		Button ("Play", handler.HandlePlayButton);
		Button ("Pause", handler.HandlePauseButton);
		Button ("Delete", handler.HandleDeleteButton);
		Button ("Back", handler.HandleBackButton);

		Transform content;
		CreateScrollRecordings creator = ScrollView<CreateScrollRecordings> (out content);
		creator.contentPanel = content;
		GameObject prefab = ListEntry ("RecordingButton");
		RecordingButton recordingButton = prefab.AddComponent<RecordingButton> ();
		recordingButton.button = prefab.GetComponent<Button> ();
		// The entry has just its Name label, so this picks that label.
		recordingButton.nameLabel = prefab.GetComponentInChildren<Text> ();
		Engine.MakePrefab (prefab);
		creator.recordingsButton = prefab;

		Add<RecordingsInitializer> ("RecordingsManager");
		Scrollbar (creator.gameObject);
		Image ("Background");
		Add<MusicPlayer> ("MusicPlayer");
		VersionControlRecordings skin = Add<VersionControlRecordings> ("VersionControlRecordings");
		skin.sliders = Skins ("scrollbar");
		skin.backgrounds = Skins ("background");
	}

	private static void BuildScheduler ()
	{
		SchedulerButtonHandler handler = Add<SchedulerButtonHandler> ("SchedulerButtonHandler");
		string[] days = { "Monday", "Tuesday", "Wednesday", "Thursday", "Friday", "Saturday", "Sunday" };
		for (int i = 0; i < days.Length; i++) {
			int day = i;
			// The day buttons are labels with no listener. Each Check button is labelled "No" and
			// passes its own day index, 0 for Monday through 6 for Sunday.
			Button ("Day" + i, null, null, days [i]);
			Button ("Check" + i, () => handler.HandleDayButton (day), null, "No");
			GameObject holder = new GameObject ("SliderHolder" + i);
			// The Slider is a child of the holder. Program reaches it with GetComponentInChildren
			// on the holder it found by name.
			new GameObject ("Slider").AddComponent<Slider> ().transform.SetParent (holder.transform, false);
			Label ("Hour", "", holder);
			// The key must equal the holder's name, because Program needs both GameObject.Find and
			// this entry before it sets the value. For example, "slider SliderHolder2 0.5" calls
			// HandleSliderChangeValue(2).
			SliderMoved ["SliderHolder" + i] = () => handler.HandleSliderChangeValue (day);
		}
		Button ("Back", handler.HandleBackButton);
		Image ("Backgroundd");
		VersionControlScheduler skin = Add<VersionControlScheduler> ("VersionControlScheduler");
		skin.buttons = Skins ("day button");
		skin.roundButtons = Skins ("check button");
		skin.backgrounds = Skins ("background");
	}

	/// <summary>The ScrollView with its content panel, and the script that fills it.</summary>
	private static T ScrollView<T> (out Transform contentPanel) where T : Component
	{
		// The ScrollView gets its ScrollRect first and then the Content child. The filling script
		// T goes last, on the same object, and is returned.
		GameObject scrollView = new GameObject ("ScrollView");
		scrollView.AddComponent<ScrollRect> ();
		contentPanel = new GameObject ("Content").transform;
		contentPanel.SetParent (scrollView.transform, false);
		return scrollView.AddComponent<T> ();
	}

	/// <summary>A list's entry, to be copied: its image, button and name label.</summary>
	private static GameObject ListEntry (string name)
	{
		// The image, the button and the empty Name label all belong to the entry, so a copied
		// entry carries all three.
		GameObject entry = Image (name).gameObject;
		entry.AddComponent<Button> ();
		Label ("Name", "", entry);
		return entry;
	}

	/// <summary>
	/// This is the base of every helper here: one named GameObject and one component. A parent is
	/// optional; without one the object stays at the root.
	/// </summary>
	private static T Add<T> (string name, GameObject parent = null) where T : Component
	{
		GameObject go = new GameObject (name);
		if (parent != null) {
			// With false, the child keeps its local values instead of being moved to hold its
			// world position.
			go.transform.SetParent (parent.transform, false);
		}
		return go.AddComponent<T> ();
	}

	private static Text Label (string name, string text = "", GameObject parent = null)
	{
		Text label = Add<Text> (name, parent);
		label.text = text;
		return label;
	}

	private static Image Image (string name, GameObject parent = null)
	{
		return Add<Image> (name, parent);
	}

	/// <summary>A button with its image and its label, the label its name unless told.</summary>
	private static Button Button (string name, UnityAction onClick, GameObject parent = null, string label = null)
	{
		// The Image and the Button share one object. A null onClick leaves the button with no
		// listener.
		Button button = Image (name, parent).gameObject.AddComponent<Button> ();
		if (onClick != null) {
			button.onClick.AddListener (onClick);
		}
		// The label falls back to the name. For example, Button("Back", h) reads "Back", while
		// Button("BuyButton", h, null, "Buy") reads "Buy", so "click BuyButton" and "click Buy"
		// both find it.
		Label ("Label", label ?? name, button.gameObject);
		return button;
	}

	private static void Scrollbar (GameObject scrollView)
	{
		// The bar is a child of the scroll view, named Scrollbar, with an Image and a Scrollbar on
		// one object.
		Image ("Scrollbar", scrollView).gameObject.AddComponent<Scrollbar> ();
	}

	/// <summary>One blank sprite for each app variant 0 to 3.</summary>
	private static Sprite[] Skins (string name)
	{
		Sprite[] sprites = new Sprite[4];
		for (int i = 0; i < sprites.Length; i++) {
			// The names come out as, for example, "background 0" to "background 3". The show
			// command prints sprite names, so the output tells which of the four an Image was
			// given.
			sprites [i] = new Sprite { name = name + " " + i };
		}
		return sprites;
	}

	private static GoogleAnalyticsV3[] AnalyticsPrefabs ()
	{
		GoogleAnalyticsV3[] prefabs = new GoogleAnalyticsV3[4];
		for (int i = 0; i < prefabs.Length; i++) {
			// Each of the four objects is created at the root, named "GAv3 0" to "GAv3 3", before
			// being turned into a prefab.
			prefabs [i] = Add<GoogleAnalyticsV3> ("GAv3 " + i);
			Engine.MakePrefab (prefabs [i].gameObject);
		}
		return prefabs;
	}
}
