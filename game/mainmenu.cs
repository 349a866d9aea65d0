/*
 * Runs the title screen. Start lays out every button rectangle from the screen size, restores
 * stored settings and shows the banner ad. Update handles Escape, the global volume and a timer,
 * and OnGUI draws the buttons on each GUI event. Screens are picked by flags in a fixed priority:
 * the quit dialog over everything, then the isBgshow overlay, then the help pages, then the main
 * buttons. Sound, music and control-mode choices are stored in PlayerPrefs as the strings "True"
 * and "False", which other scripts read, and pressing Play stores mission 1 and loads the zombie
 * scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class mainmenu : MonoBehaviour
{
	public Texture texTitle;
	public Texture DialogueQuit;
	public GUISkin skin;
	/// <summary>
	/// The quit dialog is open. Escape toggles it and its No button clears it.
	/// </summary>
	private bool isQuit;
	/// <summary>
	/// help_window1 opens when DualMode is "True" and help_window2 when it is "False". While either
	/// is open the banner stays hidden.
	/// </summary>
	private bool help_window1;
	private bool help_window2;
	public Texture helpScreen1;
	public Texture helpScreen2;
	private Rect smallPlayRect;
	private Rect bigPlayRect;
	private Rect smallHelpRect;
	private Rect bigHelpRect;
	private Rect smallMoreRect;
	private Rect bigMoreRect;
	private Rect smallShareRect;
	private Rect bigShareRect;
	private Rect smallbackRect;
	private Rect playRect;
	private Rect MoreRect;
	private Rect ShareRect;
	private Rect HelpRect;
	private Rect bigbackRect;

	private Rect smallyesRect;
	private Rect bigyesRect;
	private Rect smallnoRect;
	private Rect bignoRect;
	private Rect yesRect;
	private Rect noRect;

	public bool isBgshow;
	public Texture blackimage;
	public Texture okTex;
	/// <summary>
	/// This field is static, so it survives scene loads. Start clears it, and while it is true the
	/// main buttons and help pages are not drawn.
	/// </summary>
	public static bool isPlay;
	public Texture screenBg;
	public static bool showtex = false;
	/// <summary>
	/// Counts down from 2 in Update. Once it drops below 1.5 it starts the reset1/reset cycle that
	/// flips istry.
	/// </summary>
	private float myTimer;
	/// <summary>
	/// Chooses the rect Play is drawn in: the hover-sized playRect when true, bigPlayRect when
	/// false, so the button pulses.
	/// </summary>
	private bool istry;
	private bool showTex;

	AdsManager manager = AdsManager.SharedObject();

	void Start ()
	{
		// Buttons are a fifth of the screen width, with a height of width times 100/250. The big
		// variants move 0.01 left and grow to 0.22 width. At 1280x720 the small Play rect is
		// 998.4, 482.4, 256 by 102.4, and the big one is 985.6, 489.6, 281.6 by 112.64.
		smallPlayRect = new Rect (Screen.width * 0.78f, Screen.height * 0.67f, Screen.width * 0.2f, Screen.width * 0.2f * 100 / 250);
		bigPlayRect = new Rect (Screen.width * 0.77f, Screen.height * 0.68f, Screen.width * 0.22f, Screen.width * 0.22f * 100 / 250);

		smallMoreRect = new Rect (Screen.width * 0.78f, Screen.height * 0.31f, Screen.width * 0.2f, Screen.width * 0.2f * 100 / 250);
		bigMoreRect = new Rect (Screen.width * 0.77f, Screen.height * 0.3f, Screen.width * 0.22f, Screen.width * 0.22f * 100 / 250);

		smallShareRect = new Rect (Screen.width * 0.78f, Screen.height * 0.49f, Screen.width * 0.2f, Screen.width * 0.2f * 100 / 250);
		bigShareRect = new Rect (Screen.width * 0.77f, Screen.height * 0.5f, Screen.width * 0.22f, Screen.width * 0.22f * 100 / 250);
		
		smallHelpRect = new Rect (Screen.width * 0.78f, Screen.height * 0.13f, Screen.width * 0.2f, Screen.width * 0.2f * 100 / 250);
		bigHelpRect = new Rect (Screen.width * 0.77f, Screen.height * 0.14f, Screen.width * 0.22f, Screen.width * 0.22f * 100 / 250);

		// The y position is (height minus width*0.5*80/240)/2 plus a fifth of the height. At
		// 1280x720 that gives 397.33, with Yes at x 384 and No at x 640, each 192 wide.
		smallyesRect = new Rect (Screen.width * 0.25f + Screen.width * 0.05f, (Screen.height - Screen.width * 0.5f * 80 / 240) / 2 + Screen.height * 0.2f, Screen.width * 0.15f, Screen.width * 0.15f * 80 / 240);
		bigyesRect = new Rect (Screen.width * 0.25f + Screen.width * 0.05f - Screen.width * 0.01f, (Screen.height - Screen.width * 0.5f * 80 / 240) / 2 + Screen.height * 0.2f - Screen.height * 0.01f, Screen.width * 0.17f, Screen.width * 0.17f * 80 / 240);

		smallnoRect = new Rect (Screen.width * 0.65f - Screen.width * 0.15f, (Screen.height - Screen.width * 0.5f * 80 / 240) / 2 + Screen.height * 0.2f, Screen.width * 0.15f, Screen.width * 0.15f * 80 / 240);
		bignoRect = new Rect (Screen.width * 0.65f - Screen.width * 0.15f - Screen.width * 0.01f, (Screen.height - Screen.width * 0.5f * 80 / 240) / 2 + Screen.height * 0.2f - Screen.height * 0.01f, Screen.width * 0.17f, Screen.width * 0.17f * 80 / 240);

		// Setting timeScale back to 1 lets the Invoke delays and Time.deltaTime in Update advance
		// normally.
		Time.timeScale = 1;
		isQuit = false;
		help_window1 = false;
		help_window2 = false;
		istry = false;
		showTex = false;
		myTimer = 2;
		// Any stored value other than "False", including a missing key, is rewritten as "True", so
		// sound and music default to on.
		if (PlayerPrefs.GetString ("SoundOn") == "False") {
			PlayerPrefs.SetString ("SoundOn", "False");
			PlayerPrefs.Save ();
		} else {
			PlayerPrefs.SetString ("SoundOn", "True");
			PlayerPrefs.Save ();
		}
		if (PlayerPrefs.GetString ("MusicOn") == "False") {
			PlayerPrefs.SetString ("MusicOn", "False");
			PlayerPrefs.Save ();
		} else {
			PlayerPrefs.SetString ("MusicOn", "True");
			PlayerPrefs.Save ();
		}
		// Starts or stops this object's AudioSource to match the music setting.
		if (PlayerPrefs.GetString ("MusicOn") == "True") {
			audio.Play ();
		}
		if (PlayerPrefs.GetString ("MusicOn") == "False") {
			audio.Stop ();
		}
		// DualMode becomes "True" only when the key is missing or empty. prefernces reads it in
		// the game scene.
		if (PlayerPrefs.GetString ("DualMode") == "") {
			PlayerPrefs.SetString ("DualMode", "True");
			PlayerPrefs.Save ();
		}
		
		isPlay = false;
		showtex = false;
		isBgshow = false;
		// The banner is shown on the menu and any interstitial is hidden. The help pages and
		// LoadLevel hide the banner again.
		manager = AdsManager.SharedObject ();
		manager.ShowBanner ();
		manager.HideAdmobInterstitial ();
	}
	
	void Update ()
	{
		// Escape closes the topmost layer first: open help pages (restoring the banner), then the
		// isBgshow overlay. Only when neither is open does it toggle the quit dialog.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			if (help_window1 || help_window2) {
				help_window1 = false;
				help_window2 = false;
				manager.ShowBanner ();
			} else if (isBgshow) {
				isBgshow = false;
			} else {
				isQuit = !isQuit;
			}
		}
		// AudioListener.volume is global, so with music off every sound in the scene is muted too,
		// whatever SoundOn says.
		if (PlayerPrefs.GetString ("MusicOn") == "True") {
			AudioListener.volume = 1;
		}
		if (PlayerPrefs.GetString ("MusicOn") == "False") {
			AudioListener.volume = 0;
		}
		myTimer -= Time.deltaTime;
		// While the timer is under 1.5, reset1 is invoked every frame until a queued reset sets
		// the timer back to 2.
		if (myTimer < 1.5f) {
			Invoke ("reset1", 0f);
		}
		
	}
	
	void reset ()
	{
		istry = true;
		myTimer = 2;
	}
	
	/// <summary>
	/// Clears istry and schedules reset half a second later, so Play is drawn in bigPlayRect for
	/// that interval.
	/// </summary>
	void reset1 ()
	{
		istry = false;
		Invoke ("reset", 0.5f);
	}
	
	void OnGUI ()
	{
		GUI.skin = skin;
		GUI.skin = skin;
		yesRect = smallyesRect;
		// Each button rect is chosen again on every GUI event. The big variant is used when the
		// pointer is inside the small one, which enlarges the button on hover.
		if (smallyesRect.Contains (Event.current.mousePosition)) {
			yesRect = bigyesRect;
		}
		noRect = smallnoRect;
		if (smallnoRect.Contains (Event.current.mousePosition)) {
			noRect = bignoRect;
		}
		MoreRect = smallMoreRect;
		if (smallMoreRect.Contains (Event.current.mousePosition)) {
			MoreRect = bigMoreRect;
		}
		ShareRect = smallShareRect;
		if (smallShareRect.Contains (Event.current.mousePosition)) {
			ShareRect = bigShareRect;
		}
		playRect = smallPlayRect;
		if (smallPlayRect.Contains (Event.current.mousePosition)) {
			playRect = bigPlayRect;
		}
		HelpRect = smallHelpRect;
		if (smallHelpRect.Contains (Event.current.mousePosition)) {
			HelpRect = bigHelpRect;
		}
		yesRect = smallyesRect;
		if (smallyesRect.Contains (Event.current.mousePosition)) {
			yesRect = bigyesRect;
		}
		noRect = smallnoRect;
		if (smallnoRect.Contains (Event.current.mousePosition)) {
			noRect = bignoRect;
		}

		GUI.DrawTexture (new Rect (Screen.width * 0.05f, Screen.height * 0.05f, Screen.width * 0.35f, Screen.width * 0.33f * 275 / 687), texTitle);
		// While open, the quit dialog replaces the whole menu. Yes exits the application and No
		// closes the dialog.
		if (isQuit) {
			GUI.DrawTexture (new Rect ((Screen.width - Screen.width * 0.5f) / 2, (Screen.height - Screen.width * 0.5f * 422 / 712) / 2, Screen.width * 0.5f, Screen.width * 0.5f * 422 / 712), DialogueQuit);
			if (GUI.Button (yesRect, "", skin.customStyles [11])) {
				Application.Quit ();
			}
			if (GUI.Button (noRect, "", skin.customStyles [12])) {
				isQuit = false;
			}
		} else {
			if (!isPlay && !isBgshow) {
				if (!help_window1 && !help_window2) {
					// Both branches call LoadLevel. Only the rect differs, and the istry cycle
					// decides which one is used.
					if (istry) {
						if (GUI.Button (playRect, "", skin.customStyles [15])) {
							LoadLevel ();
						}
					} else if (!istry && GUI.Button (bigPlayRect, "", skin.customStyles [15])) {
						LoadLevel ();
					}
					if (GUI.Button (HelpRect, "", skin.customStyles [18])) {
						// The help page shown depends on the current control mode.
						if (PlayerPrefs.GetString ("DualMode") == "True") {
							help_window1 = true;
							manager.HideBanner ();
						}
						if (PlayerPrefs.GetString ("DualMode") == "False") {
							help_window2 = true;
							manager.HideBanner ();
						}
					}
					// Each toggle draws the button for the current state, then flips and saves the
					// preference on click. The new state appears on the next GUI event.
					if (PlayerPrefs.GetString ("SoundOn") == "True") {
						if (GUI.Button (new Rect (Screen.width * 0.03f, Screen.height * 0.65f, Screen.width * 0.12f, Screen.width * 0.12f * 359 / 361), "", skin.customStyles [13])) {
							PlayerPrefs.SetString ("SoundOn", "False");
							PlayerPrefs.Save ();
						}
					} else {
						if (GUI.Button (new Rect (Screen.width * 0.03f, Screen.height * 0.65f, Screen.width * 0.12f, Screen.width * 0.12f * 359 / 361), "", skin.customStyles [14])) {
							PlayerPrefs.SetString ("SoundOn", "True");
							PlayerPrefs.Save ();
							if (!audio.isPlaying)
								audio.Play ();
						}
					}
					// The music toggles also stop or start the AudioSource directly, while Update
					// applies the listener volume.
					if (PlayerPrefs.GetString ("MusicOn") == "True") {
						if (GUI.Button (new Rect (Screen.width * 0.03f, Screen.height * 0.47f, Screen.width * 0.12f, Screen.width * 0.12f * 359 / 361), "", skin.customStyles [5])) {
							audio.Stop ();
							PlayerPrefs.SetString ("MusicOn", "False");
							PlayerPrefs.Save ();
						}
					} else {
						if (GUI.Button (new Rect (Screen.width * 0.03f, Screen.height * 0.47f, Screen.width * 0.12f, Screen.width * 0.12f * 359 / 361), "", skin.customStyles [6])) {
							audio.Play ();
							PlayerPrefs.SetString ("MusicOn", "True");
							PlayerPrefs.Save ();
						}
					}
					if (GUI.Button (MoreRect, "", skin.customStyles [16])) {
						Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Developer");
					}
					if (GUI.Button (ShareRect, "", skin.customStyles [17])) {
						SocialNetworks.ShareURL ("VR Zombies Warrior Shooter: ", "https://play.google.com/store/apps/details?id=com.example.zombies.warrior.shooter");
					}
					// Switches DualMode, which prefernces uses in the game scene to choose between
					// the control sets.
					if (PlayerPrefs.GetString ("DualMode") == "True") {
						if (GUI.Button (new Rect (Screen.width * 0.14f, Screen.height * 0.57f, Screen.width * 0.12f, Screen.width * 0.12f * 359 / 361), "", skin.customStyles [19])) {
							PlayerPrefs.SetString ("DualMode", "False");
							PlayerPrefs.Save ();
						}
					} else {
						if (GUI.Button (new Rect (Screen.width * 0.14f, Screen.height * 0.57f, Screen.width * 0.12f, Screen.width * 0.12f * 359 / 361), "", skin.customStyles [20])) {
							PlayerPrefs.SetString ("DualMode", "True");
							PlayerPrefs.Save ();
						}
					}
					
				}
				// A full-screen invisible button over the help image closes the page on any click.
				if (help_window1) {
					GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), helpScreen1);
					if (GUI.Button (new Rect (0, 0, Screen.width, Screen.height), "", skin.customStyles [0])) {
						help_window1 = false;
						manager.ShowBanner ();
					}
				}
				if (help_window2) {
					GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), helpScreen2);
					if (GUI.Button (new Rect (0, 0, Screen.width, Screen.height), "", skin.customStyles [0])) {
						help_window2 = false;
						manager.ShowBanner ();
					}
				}
			}
			// This overlay is drawn whenever isBgshow is set, even if isPlay is also set. Its OK
			// button clears both flags.
			if (isBgshow) {
				GUI.DrawTexture (new Rect (Screen.width * 0, Screen.height * 0, Screen.width, Screen.height), blackimage);
				if (GUI.Button (new Rect (Screen.width * 0.43f, Screen.height * 0.73f, Screen.width * 0.17f, Screen.width * 0.17f * 80 / 240), okTex, skin.customStyles [0])) {
					isPlay = false;
					isBgshow = false;
				}
			}
		}
	}
	
	/// <summary>
	/// Resets progress to mission 1 before loading the zombie scene, then hides the banner.
	/// </summary>
	void LoadLevel ()
	{
		PlayerPrefs.SetInt ("Mission", 1);
		PlayerPrefs.Save ();
		Application.LoadLevel ("zombie");
		manager.HideBanner ();

	}
}
