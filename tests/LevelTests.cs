/*
 * Xunit tests that play the level through the Play and Host helpers and then check what happened.
 * Play.Level loads the level in single or dual mode with the named zombies, and Host presses keys,
 * clicks or touches at screen points, and lets frames or seconds of game time pass. The checks
 * read game statics, PlayerPrefs, the loaded level name and the log of drawn textures, sounds, ads
 * and scene loads. Several tests force a state by writing statics such as SimpleGUI.gameover or
 * SimpleGUI.MAX_HEALTH instead of playing it out. The 1.6 s waits after a kill leave room for the
 * 1.5 s that CollisionTests shows a kill takes to be counted.
 */
using UnityEngine;
using Xunit;

// The level, single mode ("False") or dual mode ("True"). Clicks are inside the rects that
// "screen" prints at 1280x720.
public class SimpleGUITests
{
	[Fact]
	public void PauseShowsAdsAndResumeBringsTheGameBack ()
	{
		Play.Level ("False");
		Assert.True (Play.Drawn ("texture clockBG"));
		Host.Key (KeyCode.Escape);
		Assert.True (SimpleGUI.IsPause);
		Assert.True (Play.Logged ("ad: HZInterstitialAd.Show"));
		Assert.True (Play.Drawn ("texture pauseBgTex"));
		Assert.False (Host.Find ("polySurface2").GetComponent<MeshRenderer> ().enabled);
		// (500, 400) lies inside the resume button: pause ends, the banner is hidden, and the mesh
		// and joystick come back.
		Host.Click (500, 400);
		Assert.False (SimpleGUI.IsPause);
		Assert.True (Play.Logged ("ad: HideBanner"));
		Assert.True (Host.Find ("polySurface2").GetComponent<MeshRenderer> ().enabled);
		Assert.True (Host.Find ("Joystick").activeSelf);
		// (60, 60) is the pause button, a second way into pause besides Escape, and Escape also
		// leaves it.
		Host.Click (60, 60);
		Assert.True (SimpleGUI.IsPause);
		Host.Key (KeyCode.Escape);
		Assert.False (SimpleGUI.IsPause);
	}

	[Fact]
	public void PauseStopsTheGameUntilResumed ()
	{
		Play.Level ("False");
		Host.Touch (300, 540, 0, 0);
		Host.Wait (0.5f);
		Host.Key (KeyCode.Escape);
		// One frame lets the pause take hold before x is sampled; after that, a whole second must
		// leave x the same to three decimals.
		Host.Frames (1);
		float x = Play.At ("Player").x;
		Host.Wait (1);
		Assert.Equal (x, Play.At ("Player").x, 3);
		Host.Key (KeyCode.Escape);
		Host.Wait (0.5f);
		// Once resumed, the player must cover more than one unit in half a second, so movement
		// goes on after the pause.
		Assert.True (Play.At ("Player").x > x + 1);
	}

	[Fact]
	public void RestartReloadsWithTheMissionTheLevelBeganWithAndMenuLeaves ()
	{
		Play.Level ("False");
		// 4 is written after the level has loaded, yet the restart at (250, 320) must bring
		// Mission back to 0. The zombie scene count of 2 is the first load plus the reload.
		PlayerPrefs.SetInt ("Mission", 4);
		Host.Key (KeyCode.Escape);
		Host.Click (250, 320);
		Assert.Equal (0, PlayerPrefs.GetInt ("Mission"));
		Assert.Equal (2, Play.Count ("scene: zombie"));
		// One frame lets the reloaded level run before it is paused again; (250, 490) is the menu
		// button, which loads MEP_Cave_Scene.
		Host.Frames (1);
		Host.Key (KeyCode.Escape);
		Host.Click (250, 490);
		Assert.Equal ("MEP_Cave_Scene", Application.loadedLevelName);
	}

	[Fact]
	public void GameOverInSingleModeOffersRestartAndMenuWithAds ()
	{
		Play.Level ("False");
		// Game over is forced through the static flag, and one frame later the GUI shows it and
		// hides the joystick.
		SimpleGUI.gameover = true;
		Host.Frames (1);
		Assert.True (Play.Drawn ("texture gameoverbgtex"));
		Assert.True (Play.Logged ("ad: ShowAdmobInterstitial"));
		Assert.False (Host.Find ("Joystick").activeSelf);
		Host.Click (250, 320);
		Assert.Equal (2, Play.Count ("scene: zombie"));
	}

	[Fact]
	public void GameOverInDualModeShowsTheFailureThenTheAdScene ()
	{
		Play.Level ("True");
		SimpleGUI.gameover = true;
		Host.Frames (1);
		Assert.True (Play.Drawn ("texture missionfailtext"));
		// In dual mode the ad scene must be loaded within 1.1 s of game over.
		Host.Wait (1.1f);
		Assert.Equal ("adScene", Application.loadedLevelName);
	}

	[Fact]
	public void KillingTheLastZombieWinsSavesTheNextMissionAndNextReloads ()
	{
		Play.Level ("False", "FatZombie1");
		// Mission is 1 when the only zombie dies, so the win saves 2; the 1.6 s wait covers the
		// 1.5 s before a kill is counted.
		PlayerPrefs.SetInt ("Mission", 1);
		Play.Kill ("FatZombie1");
		Host.Wait (1.6f);
		Assert.True (SimpleGUI.victory);
		Assert.Equal (2, PlayerPrefs.GetInt ("Mission"));
		Assert.True (Play.Drawn ("texture gamecompletebgtex"));
		Assert.True (Play.Drawn ("button style25"));
		// (550, 390) is the next button drawn with style25; it reloads the zombie scene and leaves
		// Mission at 2.
		Host.Click (550, 390);
		Assert.Equal (2, Play.Count ("scene: zombie"));
		Assert.Equal (2, PlayerPrefs.GetInt ("Mission"));
	}

	[Fact]
	public void MissionsStopAtSixWithTheMoreMissionsText ()
	{
		Play.Level ("False", "FatZombie1");
		// From 5 the win saves 6; then no next button is drawn, and the restart click at (250,
		// 320) resets Mission to 0.
		PlayerPrefs.SetInt ("Mission", 5);
		Play.Kill ("FatZombie1");
		Host.Wait (1.6f);
		Assert.Equal (6, PlayerPrefs.GetInt ("Mission"));
		Assert.False (Play.Drawn ("button style25"));
		Assert.True (Play.Drawn ("texture moremissionsText"));
		Host.Click (250, 320);
		Assert.Equal (0, PlayerPrefs.GetInt ("Mission"));
	}

	[Fact]
	public void VictoryInDualModeGoesToTheAdScene ()
	{
		Play.Level ("True", "FatZombie1");
		Play.Kill ("FatZombie1");
		Host.Wait (1.6f);
		Assert.Equal ("adScene", Application.loadedLevelName);
	}
}

public class ZombieAITests
{
	// The zombie at 2.5 from the player, inside its attack distance.
	static void Close ()
	{
		Host.Find ("FatZombie1").transform.position = new Vector3 (0, 0, 2.5f);
		// A high start keeps the player alive, and 1000 is the base from which each damage assert
		// counts down.
		SimpleGUI.MAX_HEALTH = 1000;
	}

	[Fact]
	public void ZombiesChaseThePlayerAndHitItUntilGameOver ()
	{
		Play.Level ("False", "FatZombie1", "FemaleZombie1", "MaleZombie1");
		// The fat zombie must close more than 3 units in the first second, then hit the player to
		// death within five more.
		float start = Vector3.Distance (Play.At ("FatZombie1"), Play.At ("Player"));
		Host.Wait (1);
		Assert.True (Vector3.Distance (Play.At ("FatZombie1"), Play.At ("Player")) < start - 3);
		Host.Wait (5);
		Assert.True (Play.Logged ("sound: zombiehit"));
		Assert.True (SimpleGUI.playerdeath);
		Assert.True (Play.Drawn ("texture gameoverbgtex"));
	}

	[Fact]
	public void DamageIsSixtyASecondInDualModeAndTwiceThatInSingle ()
	{
		Play.Level ("True", "FatZombie1");
		Close ();
		// One dual-mode frame takes 1000 to 999 and one single-mode frame takes it to 998, which
		// fits 60 and 120 a second over frames of 1/60 s: 60 × 1/60 = 1, 120 × 1/60 = 2.
		Host.Frames (1);
		Assert.Equal (999, SimpleGUI.MAX_HEALTH);
		Play.Level ("False", "FatZombie1");
		Close ();
		Host.Frames (1);
		Assert.Equal (998, SimpleGUI.MAX_HEALTH);
		// With 2 left, one single-mode frame takes the last 2 and ends the game.
		SimpleGUI.MAX_HEALTH = 2;
		Host.Frames (1);
		Assert.True (SimpleGUI.gameover);
		// The same second at 30 and at 120 frames a second takes the same health.
		foreach (float rate in new[] { 30f, 120f }) {
			Play.Level ("False", "FatZombie1");
			Close ();
			// Damage follows frame time: one second in single mode is 1000 − 120 = 880, whether it
			// runs as 30 or as 120 frames.
			Engine.frameTime = 1 / rate;
			Host.Wait (1);
			Assert.Equal (880, SimpleGUI.MAX_HEALTH);
		}
	}

	[Fact]
	public void HitSoundPlaysOnceEvery1Point8SecondsAndOnlyWithSound ()
	{
		Play.Level ("False", "FatZombie1");
		Close ();
		// The first hit sound comes before 1.7 s and the second between 1.7 s and 1.9 s, which
		// fits hits sounding 1.8 s apart.
		Host.Wait (1.7f);
		Assert.Equal (1, Play.Count ("sound: zombiehit"));
		Host.Wait (0.2f);
		Assert.Equal (2, Play.Count ("sound: zombiehit"));
		Play.Level ("False", "FatZombie1");
		// With SoundOn False no hit sound plays, yet health still falls within two frames.
		PlayerPrefs.SetString ("SoundOn", "False");
		Close ();
		Host.Frames (2);
		Assert.False (Play.Logged ("sound: zombiehit"));
		Assert.True (SimpleGUI.MAX_HEALTH < 1000);
	}

	[Fact]
	public void ZombiesHoldStillWhilePaused ()
	{
		Play.Level ("False", "FatZombie1");
		// Pause comes before the zombie is moved close: a second passes with no damage, and once
		// put back it stays exactly where it was.
		Host.Key (KeyCode.Escape);
		Vector3 at = Play.At ("FatZombie1");
		Close ();
		Host.Wait (1);
		Assert.Equal (1000, SimpleGUI.MAX_HEALTH);
		Host.Find ("FatZombie1").transform.position = at;
		Host.Wait (1);
		Assert.Equal (at, Play.At ("FatZombie1"));
	}

	[Fact]
	public void ZombiesAttackOnlyWhatTheirRayReaches ()
	{
		Play.Level ("False", "FatZombie1");
		Close ();
		// The pickup lies between the zombie at z 2.5 and the player, 0.8 up, so it takes the
		// zombie's ray and five frames do no damage.
		Host.Find ("HealthPickup").transform.position = new Vector3 (0, 0.8f, 1.5f);
		Host.Frames (5);
		Assert.Equal (1000, SimpleGUI.MAX_HEALTH);
	}
}

public class CollisionTests
{
	[Fact]
	public void BodyHitKillsWithEffectAndSoundAndCountsLater ()
	{
		Play.Level ("False", "FatZombie1", "FemaleZombie1");
		// A kill swaps the zombie for a fatzombie1a(Clone) body at once. The count rises only
		// after 1.5 s, when the body is gone, and one dead of two is no victory.
		Play.Kill ("FatZombie1");
		Assert.Null (Host.Find ("FatZombie1"));
		Assert.NotNull (Host.Find ("fatzombie1a(Clone)"));
		Assert.True (Play.Logged ("sound: fatdeath1"));
		Assert.Equal (0, collision.enemycount);
		Host.Wait (1.5f);
		Assert.Equal (1, collision.enemycount);
		Assert.Null (Host.Find ("fatzombie1a(Clone)"));
		Assert.False (SimpleGUI.victory);
	}

	[Fact]
	public void EveryKillCountsWhateverBulletsComeAfter ()
	{
		Play.Level ("False", "FatZombie1", "FemaleZombie1", "MaleZombie1");
		Play.Kill ("FatZombie1");
		Host.Wait (0.5f);
		Play.Kill ("FemaleZombie1");
		Host.Wait (1.5f);
		Assert.Equal (2, collision.enemycount);
		// A new copy of Bullet made after both kills must not raise the count again.
		Object.Instantiate (Host.Find ("Bullet"));
		Host.Frames (1);
		Assert.Equal (2, collision.enemycount);
	}

	[Fact]
	public void HeadHitKillsOnlyAZombieWhoseRootItKnows ()
	{
		Play.Level ("False", "FemaleZombie1", "MaleZombie1");
		// Renamed so its root carries a name the head-hit code does not know.
		Host.Find ("MaleZombie1").name = "Crate";
		foreach (string root in new[] { "FemaleZombie1", "Crate" }) {
			// The bullet is put 2.15 above each root, and two frames pass for the hit to land.
			Host.Find ("Bullet").transform.position = Play.At (root) + new Vector3 (0, 2.15f, 0);
			Host.Frames (2);
		}
		// The known zombie is replaced by a femalezombie1b(Clone) body, not the fatzombie1a kind a
		// body hit leaves, while the renamed one survives.
		Assert.Null (Host.Find ("FemaleZombie1"));
		Assert.NotNull (Host.Find ("femalezombie1b(Clone)"));
		Assert.NotNull (Host.Find ("Crate"));
	}

	[Fact]
	public void DeathSoundNeedsSoundOn ()
	{
		Play.Level ("False", "FatZombie1");
		// Sound is switched off after the level loads: the kill still happens, but no death sound
		// is logged.
		PlayerPrefs.SetString ("SoundOn", "False");
		Play.Kill ("FatZombie1");
		Assert.Null (Host.Find ("FatZombie1"));
		Assert.False (Play.Logged ("sound: fatdeath1"));
	}
}
