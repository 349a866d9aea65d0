/*
 * Drives the FPS player through the shared host and checks its movement, pause, restart, zoom,
 * pickup, healing and damage rules. Each test loads a fresh level, feeds keys, touches or axes
 * into the engine, advances time with frames or seconds, then reads positions, player fields or
 * the engine log.
 */
using UnityEngine;
using Xunit;

// Touches are from the top-left; the joystick's area is the lower-left 320x360 of the screen.
public class FPSPlayerTests
{
	[Fact]
	public void FadesInAtTheStart ()
	{
		Play.Level ("False");
		Assert.True (Play.Logged ("fade: in"));
		Assert.NotNull (Host.Find ("LevelLoadFade(Clone)"));
		Host.Wait (2.1f);
		Assert.Null (Host.Find ("LevelLoadFade(Clone)"));
	}

	[Fact]
	public void JoystickPushMovesThePlayerThatWay ()
	{
		Play.Level ("False");
		// x=300 is right of the joystick area's middle column (x=160), so the player walks right;
		// x=20 walks left, and y=710, lower on the screen, walks backwards.
		Host.Touch (300, 540, 0, 0);
		Host.Wait (0.5f);
		Assert.True (Play.At ("Player").x > 1.5f);
		Engine.touches.Clear ();
		Host.Touch (20, 540, 0, 0);
		Host.Wait (1);
		Assert.True (Play.At ("Player").x < -1.5f);
		Engine.touches.Clear ();
		Host.Touch (160, 710, 0, 0);
		Host.Wait (0.5f);
		Assert.True (Play.At ("Player").z < -1.5f);
	}

	[Fact]
	public void LeftThenUpWalksStraight ()
	{
		Play.Level ("False");
		Host.Touch (20, 540, 0, 0);
		Host.Frames (5);
		Engine.touches.Clear ();
		Host.Touch (160, 370, 0, 0);
		// Two frames let the change of direction settle before x is sampled, so x then holds to
		// three decimals while z grows.
		Host.Frames (2);
		float x = Play.At ("Player").x;
		Host.Wait (0.5f);
		Assert.Equal (x, Play.At ("Player").x, 3);
		Assert.True (Play.At ("Player").z > 1.5f);
	}

	[Fact]
	public void DualModeWalksOnItsOwn ()
	{
		Play.Level ("True");
		Host.Wait (0.5f);
		Assert.True (Play.At ("Player").z > 1.5f);
		Host.Key (KeyCode.Escape);
		// Escape toggles a pause: z holds between the two presses and grows again after the
		// second.
		Host.Frames (2);
		float z = Play.At ("Player").z;
		Host.Wait (1);
		Assert.Equal (z, Play.At ("Player").z, 3);
		Host.Key (KeyCode.Escape);
		Host.Wait (1);
		Assert.True (Play.At ("Player").z > z + 1.5f);
	}

	[Fact]
	public void TheEditorReadsTheAxes ()
	{
		Play.Scene ("zombie", "False", true);
		Engine.axes ["Horizontal"] = 1;
		Host.Wait (0.5f);
		Assert.True (Play.At ("Player").x > 1.5f);
	}

	[Fact]
	public void RestartKeyStopsThePlayerAndReloadsAfterTheFade ()
	{
		FPSPlayer player = Play.Level ("False");
		Host.Key (KeyCode.R);
		// R disables the player and the look control at once and starts the fade; the second load
		// of the scene comes between 1.9 s and 2.1 s, the first count being the level's own load.
		Assert.True (player.restarting);
		Assert.True (Play.Logged ("fade: out"));
		Assert.False (player.enabled);
		Assert.False (Host.Find ("Main Camera").GetComponent<MouseLock> ().enabled);
		Host.Wait (1.9f);
		Assert.Equal (1, Play.Count ("scene: zombie"));
		Host.Wait (0.2f);
		Assert.Equal (2, Play.Count ("scene: zombie"));
	}

	[Fact]
	public void ZoomTapTogglesAndHoldZoomsOnlyWhileHeld ()
	{
		FPSPlayer player = Play.Level ("False");
		Host.Key (KeyCode.Z);
		Host.Frames (2);
		Assert.True (player.zoomed);
		Host.Key (KeyCode.Z);
		Host.Frames (2);
		Assert.False (player.zoomed);
		Engine.held.Add (KeyCode.Z);
		// A hold of 0.6 s zooms only until Z is released, unlike the tap above, which toggles.
		Host.Wait (0.6f);
		Assert.True (player.zoomed);
		Engine.held.Remove (KeyCode.Z);
		Host.Frames (2);
		Assert.False (player.zoomed);
	}

	[Fact]
	public void UseKeyPicksUpWhatIsAheadAndHeals ()
	{
		FPSPlayer player = Play.Level ("False");
		player.hitPoints = 50;
		Host.Wait (0.5f);
		Host.Key (KeyCode.E);
		Host.Frames (1);
		Assert.Equal (75, player.hitPoints);
		Assert.Null (Host.Find ("HealthPickup"));
	}

	[Fact]
	public void NoPickUpWhileSprintingOrOutOfReach ()
	{
		FPSPlayer player = Play.Level ("False");
		player.hitPoints = 50;
		Host.Wait (0.5f);
		Engine.held.Add (KeyCode.LeftShift);
		Host.Frames (2);
		Host.Key (KeyCode.E);
		Engine.held.Remove (KeyCode.LeftShift);
		Host.Frames (2);
		Host.Key (KeyCode.E);
		// The press while Shift is held and the one just after its release both leave 50; the
		// pickup is then moved out of reach to z=3.
		Assert.Equal (50, player.hitPoints);
		Host.Find ("HealthPickup").transform.position = new Vector3 (0, 1.6f, 3);
		Host.Wait (0.5f);
		Host.Key (KeyCode.E);
		Assert.Equal (50, player.hitPoints);
	}

	[Fact]
	public void HealPlayerCapsAtTheMaximumAndSkipsTheDead ()
	{
		FPSPlayer player = Play.Level ("False");
		player.hitPoints = 190;
		player.HealPlayer (25);
		// 190 + 25 is capped at 200, and at 0 hit points healing does nothing.
		Assert.Equal (200, player.hitPoints);
		player.hitPoints = 0;
		player.HealPlayer (25);
		Assert.Equal (0, player.hitPoints);
	}

	[Fact]
	public void DamageFlashesAndPicksBigOrLittlePain ()
	{
		FPSPlayer player = Play.Level ("False");
		// From 100 hit points, 35 plays the big pain sound, 25 after a 0.8 s gap plays the little
		// one and leaves 40, and the 5 straight after adds no pain sound.
		player.ApplyDamage (35);
		Assert.True (Play.Logged ("fade: pain flash"));
		Assert.True (Play.Logged ("sound: painBig"));
		Host.Wait (0.8f);
		player.ApplyDamage (25);
		Assert.Equal (40, player.hitPoints);
		Assert.True (Play.Logged ("sound: painLittle"));
		player.ApplyDamage (5);
		Assert.Equal (1, Play.Count ("sound: painLittle"));
		Assert.Equal (1, Play.Count ("sound: painBig"));
	}

	[Fact]
	public void DeathPlaysOnceThenReloadsAfterTheFade ()
	{
		FPSPlayer player = Play.Level ("False");
		// 150 takes 100 to -50; the later 10 leaves that value and does not play the die sound
		// again.
		player.ApplyDamage (150);
		player.ApplyDamage (10);
		Assert.Equal (1, Play.Count ("sound: die"));
		Assert.Equal (-50, player.hitPoints);
		Assert.False (player.enabled);
		Host.Wait (2.1f);
		Assert.Equal (2, Play.Count ("scene: zombie"));
	}
}
