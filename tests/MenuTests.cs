/*
 * Xunit tests for the two menu scenes, MEP_Cave_Scene and Menu. Each class's constructor loads its
 * scene and runs one frame, and xunit builds a new instance for every test, so each test starts
 * after that first drawn frame. Tests click at 1280x720 screen points, press Escape and advance
 * time through Host. They then check PlayerPrefs, the loaded level name, Engine.quit and the log
 * of drawn GUI, sounds, ads, links and shares.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

// Clicks are at 1280x720, from the top-left, inside the rects that "screen" prints.
public class MainMenuTests
{
	public MainMenuTests ()
	{
		Play.Scene ("MEP_Cave_Scene");
		Host.Frames (1);
	}

	[Fact]
	public void FirstRunSetsDefaultsAndPlayStartsMissionOne ()
	{
		// The first frame must have written the three defaults as True and shown the banner;
		// (1100, 530) is the Play button, which saves Mission 1 and loads the zombie level.
		Assert.Equal ("True", PlayerPrefs.GetString ("SoundOn"));
		Assert.Equal ("True", PlayerPrefs.GetString ("MusicOn"));
		Assert.Equal ("True", PlayerPrefs.GetString ("DualMode"));
		Assert.True (Play.Logged ("ad: ShowBanner"));
		Host.Click (1100, 530);
		Assert.Equal ("zombie", Application.loadedLevelName);
		Assert.Equal (1, PlayerPrefs.GetInt ("Mission"));
		Assert.True (Play.Logged ("ad: HideBanner"));
	}

	[Fact]
	public void PlayButtonPulses ()
	{
		// The Play button is drawn at 282x113 at first, smaller at 256x102 1.1 s later, and back
		// at full size after 2.1 s.
		Assert.True (Play.Drawn ("button style15 at 986,490 282x113"));
		Host.Wait (1.1f);
		Assert.True (Play.Drawn ("button style15 at 998,482 256x102"));
		Host.Wait (1);
		Assert.True (Play.Drawn ("button style15 at 986,490 282x113"));
	}

	[Fact]
	public void TogglesFlipMusicSoundAndControlMode ()
	{
		// In order: the music toggle, the sound toggle and the control mode toggle; turning music
		// off also logs a stop of the menu music.
		Host.Click (100, 400);
		Host.Click (100, 560);
		Host.Click (250, 480);
		Assert.True (Play.Logged ("stop: menu music"));
		Assert.Equal ("False", PlayerPrefs.GetString ("MusicOn"));
		Assert.Equal ("False", PlayerPrefs.GetString ("SoundOn"));
		Assert.Equal ("False", PlayerPrefs.GetString ("DualMode"));
		Host.Click (100, 400);
		Host.Click (250, 480);
		Assert.Equal ("True", PlayerPrefs.GetString ("MusicOn"));
		Assert.Equal ("True", PlayerPrefs.GetString ("DualMode"));
	}

	[Fact]
	public void HelpFollowsTheModeAndClosesOnTapOrEscapeBeforeTheQuitDialog ()
	{
		// (1100, 140) opens help, whose picture follows DualMode: helpScreen1 while it is True,
		// helpScreen2 after the mode toggle at (250, 480).
		Host.Click (1100, 140);
		Assert.True (Play.Drawn ("texture helpScreen1"));
		Host.Click (640, 360);
		Assert.False (Play.Drawn ("texture helpScreen1"));
		Host.Click (250, 480);
		Host.Click (1100, 140);
		Assert.True (Play.Drawn ("texture helpScreen2"));
		// The first Escape only closes help; the quit dialog needs a second one.
		Host.Key (KeyCode.Escape);
		Assert.False (Play.Drawn ("texture helpScreen2"));
		Assert.False (Play.Drawn ("texture DialogueQuit"));
		Host.Key (KeyCode.Escape);
		Assert.True (Play.Drawn ("texture DialogueQuit"));
	}

	[Fact]
	public void QuitDialogNoClosesYesQuits ()
	{
		Host.Key (KeyCode.Escape);
		// No lies at (700, 420) and Yes at (450, 420).
		Host.Click (700, 420);
		Assert.False (Play.Drawn ("texture DialogueQuit"));
		Assert.False (Engine.quit);
		Host.Key (KeyCode.Escape);
		Host.Click (450, 420);
		Assert.True (Engine.quit);
	}

	[Fact]
	public void MoreAppsOpensTheStoreAndShareShares ()
	{
		Host.Click (1100, 270);
		Assert.Contains (Engine.log, l => l.StartsWith ("url: https://play.google.com/store/apps/developer"));
		Host.Click (1100, 400);
		Assert.Contains (Engine.log, l => l.StartsWith ("share: "));
	}
}

public class MenuTests
{
	public MenuTests ()
	{
		Play.Scene ("Menu");
		Host.Frames (1);
	}

	[Fact]
	public void PlayLoadsBuildIndexOne ()
	{
		// The Play button at (400, 300) must load Terrain1, expected as the level at build index
		// one.
		Host.Click (400, 300);
		Assert.Equal ("Terrain1", Application.loadedLevelName);
	}

	[Fact]
	public void MissionWithoutGyroscopeStartsTouchModeAtOnce ()
	{
		// With the gyroscope off, the mission button sets DualMode False and loads Terrain1 in the
		// same click.
		Host.Click (1000, 200);
		Assert.True (Play.Logged ("sound: buttonClick"));
		Assert.Equal ("False", PlayerPrefs.GetString ("DualMode"));
		Assert.Equal ("Terrain1", Application.loadedLevelName);
	}

	[Fact]
	public void MissionWithGyroscopeShowsTheSplashThenStartsAfterFiveSeconds ()
	{
		// With the gyroscope on, the splash shows and the load waits five seconds: the scene is
		// still Menu at 4.9 s and Terrain1 by 5.1 s, with DualMode True.
		Input.gyro.enabled = true;
		Host.Click (1000, 200);
		Assert.True (Play.Drawn ("texture spalshimage"));
		Host.Wait (4.9f);
		Assert.Equal ("Menu", Application.loadedLevelName);
		Host.Wait (0.2f);
		Assert.Equal ("Terrain1", Application.loadedLevelName);
		Assert.Equal ("True", PlayerPrefs.GetString ("DualMode"));
	}

	[Fact]
	public void SettingsToggleMusicAndSoundAndOkCloses ()
	{
		Host.Click (1000, 300);
		// Both toggles, where they lie over the Play button under the panel.
		Host.Click (480, 300);
		Host.Click (480, 380);
		Assert.Equal ("Menu", Application.loadedLevelName);
		Assert.Equal ("False", PlayerPrefs.GetString ("MusicOn"));
		Assert.Equal ("False", PlayerPrefs.GetString ("SoundOn"));
		// One frame passes before AudioListener.pause is expected to follow the settings.
		Host.Frames (1);
		Assert.True (AudioListener.pause);
		// (630, 490) is the OK button; the main menu buttons are drawn again after it.
		Host.Click (630, 490);
		Assert.True (Play.Drawn ("button missionBtn style0"));
	}

	[Fact]
	public void ShareAndMoreApps ()
	{
		Host.Click (1000, 520);
		Assert.True (Menu.sharebtncall);
		Assert.Contains (Engine.log, l => l.StartsWith ("share: VR Zombies Warrior Shooter:"));
		Host.Click (1000, 630);
		Assert.Contains (Engine.log, l => l.StartsWith ("url: https://play.google.com/store/apps/developer"));
	}

	[Fact]
	public void ControlModeToggleNeedsTheGyroscopeElseShowsTheNotice ()
	{
		// Without a gyroscope the mode toggle shows the blackimage notice and leaves DualMode
		// True, and OK at (630, 490) closes it.
		Host.Click (1000, 420);
		Assert.True (Play.Drawn ("texture blackimage"));
		Assert.Equal ("True", PlayerPrefs.GetString ("DualMode"));
		Host.Click (630, 490);
		Assert.False (Play.Drawn ("texture blackimage"));
		Input.gyro.enabled = true;
		Host.Click (1000, 420);
		Assert.Equal ("False", PlayerPrefs.GetString ("DualMode"));
	}

	[Fact]
	public void EscapeQuitDialogNoClosesYesQuits ()
	{
		Host.Key (KeyCode.Escape);
		// No at (800, 450) clears Menu.isQuit; Yes at (400, 450) quits.
		Host.Click (800, 450);
		Assert.False (Menu.isQuit);
		Host.Key (KeyCode.Escape);
		Host.Click (400, 450);
		Assert.True (Engine.quit);
	}

	[Fact]
	public void LoadMyResourcesFillsEveryTexture ()
	{
		var menu = Host.Find ("Menu").GetComponent<Menu> ();
		// LoadMyResources is called by hand on the scene's Menu component. Then each texture field
		// on the left must hold a texture named as on the right.
		menu.LoadMyResources ();
		var expected = new Dictionary<string, string> {
			{ "mainMenuBtnBG", "buttonsBg" }, { "missionBtn", "Play_Btn" }, { "settingBtn", "Setting_Btn" },
			{ "settingTex", "Setting_Bg" }, { "musicOnText", "Music_on_Btn" }, { "musicOffText", "Music_off_Btn" },
			{ "texShare", "Share_Btn" }, { "texApp", "More_Apps_Btn" }, { "texSoundOn", "Sound_on_Btn" },
			{ "texSoundOff", "Sound_off_Btn" }, { "texBG", "texBG" }, { "texQuit", "texQuit" },
			{ "menuTex", "Menu_final-" }, { "okTex", "ok_Btn" }
		};
		foreach (var e in expected) {
			// Each field is read by name through reflection, public or not. Assert.True uses
			// Object's bool conversion, so a null or destroyed texture fails with the field name
			// as its message.
			var texture = (Object)typeof(Menu).GetField (e.Key, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue (menu);
			Assert.True (texture, e.Key);
			Assert.Equal (e.Value, texture.name);
		}
	}
}
