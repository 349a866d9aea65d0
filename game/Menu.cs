/*
 * A Unity main menu drawn with the immediate-mode GUI on every OnGUI call. Start normalises the
 * stored "MusicOn", "SoundOn" and "DualMode" preference strings and starts or stops the attached
 * AudioSource. Update toggles the quit dialog on Escape and applies the music preference to the
 * global AudioListener every frame. OnGUI chooses what to draw from the flags isQuit, Setting,
 * isBgshow and showtex; its buttons flip those flags and write preferences. Once showtex is set,
 * it loads the game scene, either at once when the gyro is off or after a five-second delayed call
 * when it is on.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class Menu : MonoBehaviour
{
    
    Texture2D mainMenuBtnBG;
    /// <summary>
    /// Assigned in the Inspector; LoadMyResources can overwrite most of these from Resources by
    /// name.
    /// </summary>
    public Texture missionBtn;
    public Texture settingBtn;
    public Texture settingTex;
    public Texture musicOnText;
    public Texture musicOffText;
    public Texture texShare;
    public Texture texApp;
    public Texture texSoundOn;
    public Texture texSoundOff;
    public Texture dualmodeon;
    public Texture dualmodeoff;
    public Texture texBG;
    public Texture texQuit;
    public Texture menuTex;
    public Texture okTex;
    public Texture blackimage;
    public Texture spalshimage;
    public Texture VRglasses;

    public AudioClip buttonClick;
    /// <summary>
    /// Static, so its value survives scene loads. Escape in Update flips it, and the quit panel's
    /// second button clears it.
    /// </summary>
    public static bool isQuit = false;  ///  Start Out Escape Menu To false...
    public bool showsplashscreen = false;

    /// <summary>
    /// True while the settings panel is drawn; the settings button sets it and that panel's OK
    /// button clears it.
    /// </summary>
    bool Setting = false;
    public static bool sharebtncall=false;
    /// <summary>
    /// Set when the dual-mode button is pressed with the gyro off; it shows a full-screen black
    /// image with an OK button.
    /// </summary>
    public bool isBgshow = false;
    public static bool admobad = true;
    /// <summary>
    /// Set to true by the mission button and reset in Start; static, so it outlives the scene
    /// change.
    /// </summary>
    public static bool destroyads = false;

    public GUISkin mySkin;

    public static int guiDepth = 1;
    /// <summary>
    /// Once true, the block at the end of OnGUI starts loading the game scene.
    /// </summary>
    public static bool showtex = false;

    public void  Start()
    {
        sharebtncall = false;
        showsplashscreen = false;
        showtex = false;
        isBgshow = false;
        destroyads = false;
        
        // GetString returns "" for a missing key, so anything but "False" becomes "True". On first
        // launch "" turns into "True", and afterwards each key holds exactly one of the two
        // strings.
        if (PlayerPrefs.GetString("MusicOn") == "False")
        {
            PlayerPrefs.SetString("MusicOn", "False");
            PlayerPrefs.Save();
        }
        else
        {
            PlayerPrefs.SetString("MusicOn", "True");
            PlayerPrefs.Save();
        }
        // The preference is normalised just above, so exactly one of these two branches runs.
        // audio is the AudioSource on this GameObject.
        if (PlayerPrefs.GetString("MusicOn") == "True")
        {
            audio.Play();
        }
        if (PlayerPrefs.GetString("MusicOn") =="False")
        {
            audio.Stop();
        }
        

        if (PlayerPrefs.GetString("SoundOn") == "False")
        {
            PlayerPrefs.SetString("SoundOn", "False");
            PlayerPrefs.Save();
        }
        else
        {
            PlayerPrefs.SetString("SoundOn", "True");
            PlayerPrefs.Save();
        }

        // This only sets a default on first run; any existing value, including "False", is kept.
        if (PlayerPrefs.GetString("DualMode") == string.Empty)
        {
            PlayerPrefs.SetString("DualMode", "True");
            PlayerPrefs.Save();
        }

        admobad = true;
    }

    public void  Update()
    {
        print(Input.gyro.enabled);
        if (Input.GetKeyDown(KeyCode.Escape))
            isQuit = !isQuit;
        // AudioListener volume and pause are global, so this setting affects every audio source in
        // the scene, not just the music. It is re-applied every frame from the stored preference.
        if (PlayerPrefs.GetString("MusicOn") == "True")
        {
            AudioListener.volume=1;
            AudioListener.pause = false;
        }
        if (PlayerPrefs.GetString("MusicOn") == "False")
        {
            AudioListener.volume=0;
            AudioListener.pause = true;
        }
    }
    
    /// <summary>
    /// IMGUI can call this several times per frame, once for each layout, repaint and input event.
    /// Draw order is paint order, and GUI.Button returns true only on the event where the click
    /// lands.
    /// </summary>
    public void  OnGUI()
    {
        GUI.skin = mySkin;

        // Later draws paint over it, and it takes no tap while a panel is open. It loads scene
        // index 1 of the build list.
        if(!isQuit && !Setting && !isBgshow && GUI.Button(new Rect(Screen.width*0.26f,Screen.height*0.3f, Screen.height*0.25f,Screen.height*0.25f),"Play"))
        {
            Application.LoadLevel(1);
        }

        // Screen.width is an int, so the height uses integer math. At 1280x720: 1280*512*3/4/512 =
        // 960, so y = (720-960)/2 = -120. The image keeps a 4:3 shape at full width and overflows
        // the top and bottom equally.
        GUI.DrawTexture(new Rect(0,(Screen.height-Screen.width * 512*3/4/ 512)/2,Screen.width,Screen.width * 512*3/ 4/ 512),menuTex);

        // The height is scaled by 154/197 to keep the art's aspect. A width of 1000 gives 130 x
        // about 101.6.
        GUI.DrawTexture(new Rect(Screen.width*0.45f,(Screen.height*0.47f),(Screen.width*0.13f),(Screen.width*0.13f)*154/197),VRglasses);
        
        
        
        // While the quit dialog is up, the else branch below is skipped, so no other menu buttons
        // or panels respond.
        if (isQuit)
        {

            GUI.DrawTexture(new Rect(Screen.width * 0.25f, Screen.height * 0.23f, Screen.width * 0.5f, Screen.height * 0.5f), texBG);
            
            GUI.DrawTexture(new Rect(Screen.width * 0.25f, Screen.height* 0.3f, Screen.width * 0.5f, Screen.height*0.421f), texQuit);
		    
		    // The buttons have empty labels and use the skin's first custom style, so the skin
		    // must define at least one. Both buttons sit over the texQuit art, which supplies what
		    // the player sees.
		    if(GUI.Button(new Rect(Screen.width*0.26f,Screen.height*0.3f+Screen.height*0.28f, Screen.height*0.25f,Screen.height*0.13f),"",mySkin.customStyles[0]))
		    {
               
				   Application.Quit();
		    }

		    // This is offset right by 0.335 of the screen width, at the same row as the quit
		    // button; it only closes the dialog.
		    if(GUI.Button(new Rect(Screen.width*0.26f+Screen.width*0.335f,Screen.height*0.3f+Screen.height*0.28f, Screen.height*0.25f,Screen.height*0.13f),"",mySkin.customStyles[0]))
		    {
               
				isQuit=false;
		    }
        }
        
        else
        {
            // The side buttons appear only when no panel is open and no game start is pending.
            // They share one column and a height of width*0.2*164/602, which keeps the button
            // art's aspect.
            if (!Setting && !showtex&&!isBgshow)
            {
                // Setting showtex here makes the load block at the end of this same OnGUI pass
                // run.
                if (GUI.Button(new Rect(Screen.width * 0.7f, Screen.height * 0.25f, Screen.width * 0.2f, Screen.width * 0.2f * 164 / 602), missionBtn, mySkin.customStyles[0]))
                {
                    PlayButtonSound();
                    showtex = true;
                    destroyads = true;
                }

                if (GUI.Button(new Rect(Screen.width * 0.7f, Screen.height * 0.4f, Screen.width * 0.2f, Screen.width * 0.2f * 164 / 602), settingBtn, mySkin.customStyles[0]))
                {
                    PlayButtonSound();
                    Setting = true;
                }


                if (GUI.Button(new Rect(Screen.width * 0.7f, Screen.height * 0.7f, Screen.width * 0.2f, Screen.width * 0.2f * 164 / 602), texShare, mySkin.customStyles[0]))
                {
                    PlayButtonSound();

                    sharebtncall = true;
                    SocialNetworks.ShareURL("VR Zombies Warrior Shooter: ", "https://play.google.com/store/apps/details?id=com.example.zombies.warrior.shooter");
                }

                if (GUI.Button(new Rect(Screen.width * 0.7f, Screen.height * 0.85f, Screen.width * 0.2f, Screen.width * 0.2f * 164 / 602), texApp, mySkin.customStyles[0]))
                {
                    PlayButtonSound();

                    // Application.OpenURL hands the store page to the system browser or store app.
                    Application.OpenURL("https://play.google.com/store/apps/developer?id=DrasaDex+-+3D+Games+Studio");
                }


                    // The dangling else binds to the inner if, so both the on and off toggles
                    // appear only when the gyro is enabled. Either toggle flips the stored
                    // DualMode value.
                    if(Input.gyro.enabled)
                        if (PlayerPrefs.GetString("DualMode") == "True")
                        {



                                    if (GUI.Button(new Rect(Screen.width * 0.7f, Screen.height * 0.55f, Screen.width * 0.2f, Screen.width * 0.2f * 164 / 602), dualmodeon, mySkin.customStyles[0]))
                                    {

                                        PlayerPrefs.SetString("DualMode", "False");
                                        PlayerPrefs.Save();
                                    }
                                
                        }
                        else
                        {
                            if (GUI.Button(new Rect(Screen.width * 0.7f, Screen.height * 0.55f, Screen.width * 0.2f, Screen.width * 0.2f * 164 / 602), dualmodeoff, mySkin.customStyles[0]))
                            {
                                PlayerPrefs.SetString("DualMode", "True");
                                PlayerPrefs.Save();
                            }
                        }


                    // Without a gyro, the off image always shows, and pressing it opens the black
                    // overlay instead of changing the preference.
                    if (!Input.gyro.enabled)
                        if(GUI.Button(new Rect(Screen.width * 0.7f, Screen.height * 0.55f, Screen.width * 0.2f, Screen.width * 0.2f * 164 / 602), dualmodeoff, mySkin.customStyles[0]))
                        {
                            isBgshow = true;
                        }
               
            }

            if (isBgshow)
            {
                print("innnn");
                // This is drawn after the side buttons, so it covers them; the Play button is
                // blocked by isBgshow.
                GUI.DrawTexture(new Rect(Screen.width * 0, Screen.height * 0, Screen.width, Screen.height), blackimage);

                if (GUI.Button(new Rect(Screen.width * 0.43f, Screen.height * 0.63f, Screen.width * 0.13f, Screen.width * 0.13f * 108 / 220), okTex, mySkin.customStyles[0]))
                {

                    // Clearing showtex too makes sure a pending start is cancelled along with the
                    // overlay.
                    showtex = false;
                    isBgshow = false;

                }
            }

            // The settings panel covers the whole screen with texBG and then draws two toggle
            // buttons, each showing its current state.
            if (Setting)
            {
                GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), texBG);
                GUI.DrawTexture(new Rect(Screen.width * 0.242f, Screen.height * 0.25f, Screen.width * 0.5f, Screen.width * 0.33f), settingTex);
                
                if (PlayerPrefs.GetString("MusicOn") == "True")
                {
                    if (GUI.Button(new Rect(Screen.width * 0.35f, Screen.height * 0.37f, Screen.width * 0.31f, Screen.width * 0.31f * 108 / 511), musicOnText, mySkin.customStyles[0]))
                    {
                        // Stopping or starting the AudioSource here takes effect at once; Update
                        // applies the listener volume from the new preference on the next frame.
                        audio.Stop();
                        PlayerPrefs.SetString("MusicOn", "False");
                        PlayerPrefs.Save();
                    }
                }


                else
                {
                    if (GUI.Button(new Rect(Screen.width * 0.35f, Screen.height * 0.37f, Screen.width * 0.31f, Screen.width * 0.31f * 108 / 511), musicOffText, mySkin.customStyles[0]))
                    {
                        audio.Play();
                        PlayerPrefs.SetString("MusicOn", "True");
                        PlayerPrefs.Save();
                    }
                }

                if (PlayerPrefs.GetString("SoundOn") == "True")
                {
                    if (GUI.Button(new Rect(Screen.width * 0.35f, Screen.height * 0.4852f, Screen.width * 0.31f, Screen.width * 0.31f * 108 / 511), texSoundOn, mySkin.customStyles[0]))
                    {
                        // This only changes the preference that PlayButtonSound checks; the music
                        // is not affected.
                        PlayerPrefs.SetString("SoundOn", "False");
                        PlayerPrefs.Save();
                    }
                }


                else
                {
                    if (GUI.Button(new Rect(Screen.width * 0.35f, Screen.height * 0.4852f, Screen.width * 0.31f, Screen.width * 0.31f * 108 / 511), texSoundOff, mySkin.customStyles[0]))
                    {
                        PlayerPrefs.SetString("SoundOn", "True");
                        PlayerPrefs.Save();
                    }
                }

                if (GUI.Button(new Rect(Screen.width * 0.43f, Screen.height * 0.63f, Screen.width * 0.13f, Screen.width * 0.13f * 108 / 220), okTex, mySkin.customStyles[0]))
                {
                    PlayButtonSound();

                    Setting = false;
                }
            }
            
        }
        

        // This block runs on every OnGUI event while showtex stays true. Without a gyro, dual mode
        // is forced off and the scene named Terrain1 loads directly. With a gyro, the splash
        // covers the screen only when dual mode is on, and startgame loads the scene after 5
        // seconds.
        if(showtex)
        {
            if(!Input.gyro.enabled)
            {
                PlayerPrefs.SetString("DualMode", "False");
                PlayerPrefs.Save();
                
                StartCoroutine(Load());
                Application.LoadLevel("Terrain1");
            }

            else
            {
                if(PlayerPrefs.GetString("DualMode") == "True")
                    GUI.DrawTexture(new Rect(Screen.width*0, Screen.height*0, Screen.width, Screen.height), spalshimage);
		
		        Invoke("startgame",5.0f);
                StartCoroutine(Load());
            }
        }
    }

    /// <summary>
    /// Called by name through Invoke, so the method name must match the string "startgame".
    /// </summary>
    public void startgame()
    {
        StartCoroutine(Load());
        Application.LoadLevel("Terrain1");
    }


    public void  PlayButtonSound()
    {
        // Click sounds depend only on the SoundOn preference. PlayOneShot at scale 1.0 overlaps
        // anything the AudioSource is already playing.
        if (PlayerPrefs.GetString("SoundOn") == "True")
        {
            audio.PlayOneShot(buttonClick,1.0f);
        }
    }
    
    public void  LoadMyResources()
    {
        // Resources.Load looks up assets by path under a Resources folder. A missing asset gives
        // null, which makes that texture field null.
        mainMenuBtnBG=(Texture2D)(Resources.Load("buttonsBg",typeof(Texture2D)));
        missionBtn=(Texture)(Resources.Load("Play_Btn",typeof(Texture)));
        settingBtn = (Texture)(Resources.Load("Setting_Btn", typeof(Texture)));
        settingTex = (Texture)(Resources.Load("Setting_Bg", typeof(Texture)));
        musicOnText = (Texture)(Resources.Load("Music_on_Btn", typeof(Texture)));
        musicOffText = (Texture)(Resources.Load("Music_off_Btn", typeof(Texture)));
        texShare = (Texture)(Resources.Load("Share_Btn", typeof(Texture)));
        texApp = (Texture)(Resources.Load("More_Apps_Btn", typeof(Texture)));
        texSoundOn=(Texture)(Resources.Load("Sound_on_Btn",typeof(Texture)));
        texSoundOff = (Texture)(Resources.Load("Sound_off_Btn", typeof(Texture)));
        texBG = (Texture)Resources.Load("texBG", typeof(Texture));
        texQuit = (Texture)(Resources.Load("texQuit", typeof(Texture)));
        menuTex = (Texture)(Resources.Load("Menu_final-", typeof(Texture)));
        okTex = (Texture)(Resources.Load("ok_Btn", typeof(Texture)));
    }
    
    /// <summary>
    /// Shows the large platform activity spinner, then yields until at least the next frame. It is
    /// started just before a level load so the spinner shows while loading.
    /// </summary>
    public IEnumerator Load()
    {
        Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);

        Handheld.StartActivityIndicator();
        yield return new WaitForSeconds(0);
    }
}
