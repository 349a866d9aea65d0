using UnityEngine;
using UnityEngine.UI;
using Heyzap;

public class SimpleGUI : MonoBehaviour
{
		public GUISkin skin;
		public static bool IsPause = false;
		public static int MAX_HEALTH = 1000;
		public static int INITIAL_HEALTH = 1000;
		public Texture pauseBgTex;
		public Texture gameoverbgtex;
		public Texture gamecompletebgtex;
		public Texture Pausebtn;
		public Texture missionfailtext;
		public Texture missioncompletetext;
		public Texture reloadingtext;
		public Texture blackbg;
		public static bool gyrogameover = false;
		public static bool gyrogamecomplete = false;

		Rect smallrestartRect;
		Rect bigrestartRect;

		Rect smallresumeRect;
		Rect bigresumeRect;

		Rect smallmenuRect;
		Rect bigmenuRect;

		Rect smallnextRect;
		Rect bignextRect;

		Rect restartRect;
		Rect resumeRect;
		Rect menuRect;
		Rect nextRect;

		public Texture clockBG;
		public Texture clockFG;

		float clockFGMaxWidth;
		float currentHealth;
		
		private int btnHealthX;
		private int btnHealthY;
		private int btnHealthWidth;
		private int btnHealthHeight;
		
		private int btnHealthXsec;
		private int btnHealthYsec;
		private float newBarWidth;

//LevelComplete
		public static bool playerdeath = false;
		public static bool missioncomplete = false;
		public static bool victory = false;
		public static bool gameover = false;
		public GameObject joystick;
		public GameObject zombies;
		public static bool showlevelclearad = false;

		public bool showhyzap = false;
		private AdsManager manager = AdsManager.SharedObject();
		private bool once = true;
		private bool Showdeathad;
		private bool showvictoryad;

		public Texture moremissionsText;
		private int levelno;
		void Start ()
		{
		showhyzap = false;
		showlevelclearad = false;
		gyrogameover = false;
		gyrogamecomplete = false;
		gameover = false;
		playerdeath = false;
		missioncomplete = false;
		victory = false;
		collision.enemycount = 0;

		smallrestartRect = new Rect (Screen.width * 0.12f, Screen.height * 0.41f, Screen.width * 0.18f, Screen.width * 0.18f * 80 / 240);
		bigrestartRect = new Rect (Screen.width * 0.115f, Screen.height * 0.405f, Screen.width * 0.2f, Screen.width * 0.2f * 80 / 240);
	
		smallmenuRect = new Rect (Screen.width * 0.12f, Screen.height * 0.64f, Screen.width * 0.18f, Screen.width * 0.18f * 80 / 240);
		bigmenuRect = new Rect (Screen.width * 0.115f, Screen.height * 0.635f, Screen.width * 0.2f, Screen.width * 0.2f * 80 / 240);

		smallresumeRect = new Rect (Screen.width * 0.31f, Screen.height * 0.51f, Screen.width * 0.18f, Screen.width * 0.18f * 80 / 240);
		bigresumeRect = new Rect (Screen.width * 0.305f, Screen.height * 0.505f, Screen.width * 0.2f, Screen.width * 0.2f * 80 / 240);

		smallnextRect = new Rect (Screen.width * 0.36f, Screen.height * 0.50f, Screen.width * 0.18f, Screen.width * 0.18f * 80 / 240);
		bignextRect = new Rect (Screen.width * 0.359f, Screen.height * 0.495f, Screen.width * 0.2f, Screen.width * 0.2f * 80 / 240);
		
		IsPause = false;
		
		Time.timeScale = 1;

		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		
		if (PlayerPrefs.GetString ("MusicOn") == "True" && PlayerPrefs.GetString ("SoundOn") == "True") {
			audio.Play ();
			AudioListener.volume = 1f;
				}
				if (PlayerPrefs.GetString ("MusicOn") == "False" && PlayerPrefs.GetString ("SoundOn") == "True") {
						audio.Stop ();
						AudioListener.volume = 1f;
				}
				if (PlayerPrefs.GetString ("MusicOn") == "True" && PlayerPrefs.GetString ("SoundOn") == "False") {
						audio.Play ();
						AudioListener.volume = 1f;
				}
				if (PlayerPrefs.GetString ("MusicOn") == "False" && PlayerPrefs.GetString ("SoundOn") == "False") {
						AudioListener.volume = 0f;
				}

				currentHealth = 102;
				MAX_HEALTH = INITIAL_HEALTH;

				if (PlayerPrefs.GetString ("DualMode") == "True") {
						joystick.SetActive (false);
				}
				if (PlayerPrefs.GetString ("DualMode") == "False") {
						joystick.SetActive (true);
				}
				if (PlayerPrefs.GetString ("DualMode") == "True") {
						btnHealthWidth = (int)(Screen.height * 0.3345f);
						btnHealthHeight = (int)(Screen.height * 0.043f);
						btnHealthX = (int)(Screen.height * 0.25f);
						btnHealthY = (int)(Screen.height * 0.02f);
						btnHealthXsec = (int)(Screen.height * 1.13);
						btnHealthYsec = (int)(Screen.height * 0.02);
				}
				if (PlayerPrefs.GetString ("DualMode") == "False") {
						btnHealthWidth = (int)(Screen.height * 0.332f);
						btnHealthHeight = (int)(Screen.height * 0.043f);
						btnHealthX = (int)(Screen.height * 0.17f);
						btnHealthY = (int)(Screen.height * 0.07f);
				}

				manager = AdsManager.SharedObject ();
				Showdeathad = showvictoryad = once = true;
				levelno = PlayerPrefs.GetInt ("Mission");
		}

		void zombieactive ()
		{
				zombies.SetActive (true);
		}

		void Update ()
		{
		
		if (Input.GetKeyDown(KeyCode.Escape))
				{
						IsPause =! IsPause;
						if (IsPause) {
								AudioListener.volume = 0;
								showhyzap = true;
								if (showhyzap == true) {
										manager.ShowBanner ();
										HZInterstitialAd.Show ();
										showhyzap = false;
								}
						} else if (IsPause == false) {
								Time.timeScale = 1;
								GameObject.Find ("pasted__polySurface2").GetComponent<MeshRenderer> ().enabled = true;
								GameObject.Find ("pasted__polySurface2").GetComponent<BoxCollider> ().enabled = false;
								GameObject.Find ("polySurface2").GetComponent<MeshRenderer> ().enabled = true;
								GameObject.Find ("polySurface3").GetComponent<MeshRenderer> ().enabled = true;
                    
								AudioListener.volume = 1;
								if (PlayerPrefs.GetString ("MusicOn") == "False" && PlayerPrefs.GetString ("SoundOn") == "False") {
										AudioListener.volume = 0;
								}
								if (PlayerPrefs.GetString ("DualMode") == "False") {
										joystick.SetActive (true);
								}
								manager.HideBanner ();
						}
				}
				if (gameover == true) {
				playerdeath = true;
		}
		if (missioncomplete == true) {
			victory = true;
				if (PlayerPrefs.GetString ("DualMode") == "True") {
						showVirtualAd ();	
				} else {
						setpreferences ();
				}
		}
	}

		private void showVirtualAd ()
		{
		missioncomplete = false;
				showlevelclearad = true;
				Application.LoadLevel ("adScene");
		}

		private void setpreferences ()
		{
				if (PlayerPrefs.GetInt ("Mission") == 1 && once) {
						PlayerPrefs.SetInt ("Mission", 2);
						PlayerPrefs.Save ();	
						once = false;
				} else if (PlayerPrefs.GetInt ("Mission") == 2 && once) {
						PlayerPrefs.SetInt ("Mission", 3);
						PlayerPrefs.Save ();
						once = false;
				} else if (PlayerPrefs.GetInt ("Mission") == 3 && once) {
						PlayerPrefs.SetInt ("Mission", 4);
						PlayerPrefs.Save ();
						once = false;
				} else if (PlayerPrefs.GetInt ("Mission") == 4 && once) {
						PlayerPrefs.SetInt ("Mission", 5);
						PlayerPrefs.Save ();
						once = false;
				} else if (PlayerPrefs.GetInt ("Mission") == 5 && once) {
						PlayerPrefs.SetInt ("Mission", 6);
						PlayerPrefs.Save ();
						once = false;
				}
				missioncomplete = false;
		}

		void OnGUI ()
		{
		if (PlayerPrefs.GetString("DualMode") == "False" && IsPause == false && victory == false && playerdeath == false) {
			if (GUI.Button (new Rect (Screen.width * 0.005f, Screen.height * 0.01f, Screen.width * 0.1f, Screen.width * 0.1f * 359 / 361), Pausebtn, skin.customStyles[0])) {
				IsPause = true;
				manager.ShowBanner ();
				HZInterstitialAd.Show ();
			}
		}
		DrawGamePlayGUI ();

		GUI.skin = skin;
		restartRect = smallrestartRect;
		if (smallrestartRect.Contains(Event.current.mousePosition)) {
			restartRect = bigrestartRect;
		}

		resumeRect = smallresumeRect;
		if (smallresumeRect.Contains(Event.current.mousePosition)) {
			resumeRect = bigresumeRect;
		}

		menuRect = smallmenuRect;
		if (smallmenuRect.Contains(Event.current.mousePosition)) {
			menuRect = bigmenuRect;
		}

		nextRect = smallnextRect;
		if (smallnextRect.Contains(Event.current.mousePosition)) {
			nextRect = bignextRect;
		}

		if (IsPause == true) {
			GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), blackbg);
			AudioListener.volume = 0f;   
			GameObject.Find ("pasted__polySurface2").GetComponent<MeshRenderer> ().enabled = false;
			GameObject.Find ("pasted__polySurface2").GetComponent<BoxCollider> ().enabled = false;
			GameObject.Find ("polySurface2").GetComponent<MeshRenderer> ().enabled = false;
			GameObject.Find ("polySurface3").GetComponent<MeshRenderer> ().enabled = false;
			Time.timeScale = 0;
			joystick.SetActive (false);

			GUI.DrawTexture (new Rect (Screen.width * 0.08f, Screen.height * 0.13f, Screen.width * 0.85f, Screen.width * 0.85f * 428 / 873), pauseBgTex);

			if (GUI.Button (resumeRect,string.Empty,skin.customStyles[3])) {
				IsPause = false;
				GameObject.Find ("pasted__polySurface2").GetComponent<MeshRenderer> ().enabled = true;
				GameObject.Find ("pasted__polySurface2").GetComponent<BoxCollider> ().enabled = false;
				GameObject.Find ("polySurface2").GetComponent<MeshRenderer> ().enabled = true;
				GameObject.Find ("polySurface3").GetComponent<MeshRenderer> ().enabled = true;
				if (PlayerPrefs.GetString ("DualMode") == "False") {
					joystick.SetActive (true);
				}
				if (PlayerPrefs.GetString ("MusicOn") == "True" && PlayerPrefs.GetString ("SoundOn") == "True") {
					audio.Play ();
					AudioListener.volume = 1f;
				}
				if (PlayerPrefs.GetString ("MusicOn") == "False" && PlayerPrefs.GetString ("SoundOn") == "True") {
					audio.Stop ();
					AudioListener.volume = 1f;
				}
				if (PlayerPrefs.GetString ("MusicOn") == "True" && PlayerPrefs.GetString ("SoundOn") == "False") {
					audio.Play ();
					AudioListener.volume = 1f;
				}
				if (PlayerPrefs.GetString ("MusicOn") == "False" && PlayerPrefs.GetString ("SoundOn") == "False") {
					AudioListener.volume = 0f;
				}
				Time.timeScale = 1;
				manager.HideBanner ();		
			}

			if (GUI.Button(restartRect,string.Empty,skin.customStyles[1]))
			{
				if(PlayerPrefs.GetString("DualMode") == "False"){
					joystick.SetActive(true);
				}
				Time.timeScale = 1;
				PlayerPrefs.SetInt ("Mission", levelno);
				PlayerPrefs.Save();
				Application.LoadLevel (Application.loadedLevelName);
				manager.HideBanner();
			}


			if(GUI.Button(menuRect,string.Empty,skin.customStyles[2]))
			{
				Time.timeScale = 1;
				Application.LoadLevel ("MEP_Cave_Scene");
			}
		}
		if(playerdeath == true)
		{   
			
			GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), blackbg);
			AudioListener.volume = 0f;
			
			if (PlayerPrefs.GetString ("DualMode") == "True") {
				GUI.DrawTexture (new Rect (Screen.width * 0.08f, Screen.height * 0.25f, Screen.width * 0.3f, Screen.width * 0.3f * 82 / 449), missionfailtext);
				GUI.DrawTexture (new Rect (Screen.width * 0.58f, Screen.height * 0.25f, Screen.width * 0.3f, Screen.width * 0.3f * 82 / 449), missionfailtext);
				GUI.DrawTexture (new Rect (Screen.width * 0.08f, Screen.height * 0.45f, Screen.width * 0.3f, Screen.width * 0.3f * 82 / 449), reloadingtext);
				GUI.DrawTexture (new Rect (Screen.width * 0.58f, Screen.height * 0.45f, Screen.width * 0.3f, Screen.width * 0.3f * 82 / 449), reloadingtext);
				GameObject.Find ("pasted__polySurface2").GetComponent<MeshRenderer> ().enabled = false;
				GameObject.Find ("pasted__polySurface2").GetComponent<BoxCollider> ().enabled = false;
				GameObject.Find ("polySurface2").GetComponent<MeshRenderer> ().enabled = false;
				GameObject.Find ("polySurface3").GetComponent<MeshRenderer> ().enabled = false;
				Invoke ("showVirtualAd", 1f);
			}

			
			if(PlayerPrefs.GetString("DualMode") == "False"){   
				GameObject.Find("pasted__polySurface2").GetComponent<MeshRenderer>().enabled = false;
				GameObject.Find("pasted__polySurface2").GetComponent<BoxCollider>().enabled = false;
				GameObject.Find("polySurface2").GetComponent<MeshRenderer>().enabled = false;
				GameObject.Find("polySurface3").GetComponent<MeshRenderer>().enabled = false;
				
				Time.timeScale = 1;
				joystick.SetActive(false);

				GUI.DrawTexture(new Rect(Screen.width * 0.08f , Screen.height * 0.13f, Screen.width * 0.85f, Screen.width * 0.85f * 428 / 873), gameoverbgtex);
				
				if (GUI.Button(restartRect,string.Empty,skin.customStyles[1]))
				{
					if(PlayerPrefs.GetString("DualMode") == "False"){
						joystick.SetActive(true);
					}
					Time.timeScale = 1;
					PlayerPrefs.SetInt ("Mission", levelno);
					PlayerPrefs.Save();
					Application.LoadLevel (Application.loadedLevelName);
					manager.HideBanner();
					manager.HideAdmobInterstitial();
				}
				
				
				if(GUI.Button(menuRect,string.Empty,skin.customStyles[2]))
				{
					Time.timeScale = 1;
					Application.LoadLevel ("MEP_Cave_Scene");
				}
				if (Showdeathad) {
					manager.ShowBanner ();
					manager.ShowAdmobInterstitial ();
					Showdeathad = false;
				}

			}
		}
		if (victory == true) {   
			
			GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), blackbg);
			AudioListener.volume = 0f;
			
			if (PlayerPrefs.GetString ("DualMode") == "True") {
				GUI.DrawTexture (new Rect (Screen.width * 0.08f, Screen.height * 0.25f, Screen.width * 0.3f, Screen.width * 0.3f * 82 / 449), missioncompletetext);
				GUI.DrawTexture (new Rect (Screen.width * 0.58f, Screen.height * 0.25f, Screen.width * 0.3f, Screen.width * 0.3f * 82 / 449), missioncompletetext);
				GUI.DrawTexture (new Rect (Screen.width * 0.08f, Screen.height * 0.65f, Screen.width * 0.3f, Screen.width * 0.3f * 82 / 449), reloadingtext);
				GUI.DrawTexture (new Rect (Screen.width * 0.58f, Screen.height * 0.65f, Screen.width * 0.3f, Screen.width * 0.3f * 82 / 449), reloadingtext);

				if(PlayerPrefs.GetInt("Mission") >= 5){
						GUI.DrawTexture(new Rect(Screen.width * 0.088f, Screen.height * 0.55f, Screen.width * 0.3f, Screen.width * 0.3f * 28 / 361),moremissionsText);
						GUI.DrawTexture(new Rect(Screen.width * 0.58f, Screen.height * 0.55f, Screen.width * 0.3f, Screen.width * 0.3f * 28 / 361),moremissionsText);
				}

				GameObject.Find ("pasted__polySurface2").GetComponent<MeshRenderer> ().enabled = false;
				GameObject.Find ("pasted__polySurface2").GetComponent<BoxCollider> ().enabled = false;
				GameObject.Find ("polySurface2").GetComponent<MeshRenderer> ().enabled = false;
				GameObject.Find ("polySurface3").GetComponent<MeshRenderer> ().enabled = false;
			
			}
			
			if (PlayerPrefs.GetString("DualMode") == "False")
			{   
				GameObject.Find("pasted__polySurface2").GetComponent<MeshRenderer>().enabled = false;
				GameObject.Find("pasted__polySurface2").GetComponent<BoxCollider>().enabled = false;
				GameObject.Find("polySurface2").GetComponent<MeshRenderer>().enabled = false;
				GameObject.Find("polySurface3").GetComponent<MeshRenderer>().enabled = false;
				
				Time.timeScale = 1;
				joystick.SetActive(false);
				if(PlayerPrefs.GetInt("Mission") > 5){
						GUI.DrawTexture(new Rect(Screen.width * 0.25f, Screen.height * 0.55f, Screen.width * 0.45f, Screen.width * 0.45f * 28 / 361),moremissionsText);
				}

				GUI.DrawTexture (new Rect (Screen.width * 0.08f, Screen.height * 0.13f, Screen.width * 0.85f, Screen.width * 0.85f * 428 / 873), gamecompletebgtex);
				
				if (GUI.Button(restartRect,string.Empty,skin.customStyles[1]))
				{
					if(PlayerPrefs.GetString("DualMode") == "False"){
						joystick.SetActive(true);
					}
					Time.timeScale = 1;
					PlayerPrefs.SetInt ("Mission", levelno);
					PlayerPrefs.Save();
					Application.LoadLevel (Application.loadedLevelName);
					manager.HideBanner();
				}
				
				if(GUI.Button(menuRect,string.Empty,skin.customStyles[2]))
				{
					Time.timeScale = 1;
					Application.LoadLevel ("MEP_Cave_Scene");
				}
				
				if (PlayerPrefs.GetInt ("Mission") < 6 && GUI.Button (nextRect,string.Empty,skin.customStyles[25])) {
					Time.timeScale = 1;
					Application.LoadLevel (Application.loadedLevelName);
					manager.HideBanner ();
				}
				if (showvictoryad) {
					manager.ShowBanner ();
					manager.ShowAdmobInterstitial ();
					showvictoryad = false;
				}
			}
		}
	}
	void gamestart ()
	{
		Application.LoadLevel ("zombie");
	}
	void DrawGamePlayGUI ()
	{
		if (MAX_HEALTH == INITIAL_HEALTH) {
			newBarWidth = (currentHealth / 100)*btnHealthWidth / 1.23f;
		} else {
			currentHealth = MAX_HEALTH;
			newBarWidth = (currentHealth / INITIAL_HEALTH)*btnHealthWidth / 1.23f;
		}

		if (!victory && !playerdeath && !IsPause) {
			if(PlayerPrefs.GetString("DualMode") == "True"){
				GUI.DrawTexture (new Rect (Screen.height*0.289f, (btnHealthY + btnHealthY*1.8f) , newBarWidth, btnHealthHeight-(btnHealthHeight*1.6f)), clockFG);
				GUI.DrawTexture (new Rect (btnHealthX, btnHealthY, btnHealthWidth, btnHealthHeight), clockBG);
				
				GUI.DrawTexture (new Rect (Screen.height*1.17f, (btnHealthY + btnHealthY*1.8f), newBarWidth, btnHealthHeight-(btnHealthHeight*1.6f)), clockFG);
				GUI.DrawTexture (new Rect (btnHealthXsec, btnHealthY, btnHealthWidth, btnHealthHeight), clockBG);
				
			}
			if(PlayerPrefs.GetString("DualMode") == "False"){
				GUI.DrawTexture (new Rect (Screen.height*0.212f, (btnHealthY + btnHealthY*0.5f) , newBarWidth, btnHealthHeight-(btnHealthHeight*1.6f)), clockFG);
				GUI.DrawTexture (new Rect (btnHealthX, btnHealthY, btnHealthWidth, btnHealthHeight), clockBG);
			}

		}
	}
	void Load ()
	{
#if UNITY_ANDROID && !UNITY_EDITOR
				Handheld.SetActivityIndicatorStyle (AndroidActivityIndicatorStyle.Small);
				Handheld.StartActivityIndicator ();
#endif

		}
}
