/*
 * Checks the level's world scripts: the death zone, ladder, elevator, platform, distance log, ad
 * scene, frame counter, mover, control sets and camera look. Each test starts a scene through
 * Play, moves objects or feeds input, advances time, then reads positions, fields or the log.
 */
using System.Globalization;
using UnityEngine;
using Xunit;

public class WorldTests
{
	[Fact]
	public void DeathZoneKillsThePlayerAndDeletesOtherBodies ()
	{
		FPSPlayer player = Play.Level ("False");
		Host.Find ("Player").transform.position = Play.At ("DeathZone");
		// The bullet inside the zone stands for any other body, which is destroyed while the
		// player dies.
		Host.Find ("Bullet").transform.position = Play.At ("DeathZone") + new Vector3 (1, 0, 1);
		Host.Frames (2);
		Assert.True (player.hitPoints <= 0);
		Assert.True (Play.Logged ("sound: die"));
		Assert.Null (Host.Find ("Bullet"));
	}

	[Fact]
	public void InTheEditorANewDeathZoneGetsATriggerBox ()
	{
		Play.Scene ("zombie", "False", true);
		Assert.True (new GameObject ("Pit").AddComponent<InstantDeathCollider> ().collider.isTrigger);
		Application.platform = RuntimePlatform.Android;
		Assert.Null (new GameObject ("Pit").AddComponent<InstantDeathCollider> ().collider);
	}

	[Fact]
	public void LadderClimbsWhileThePlayerIsInside ()
	{
		Play.Level ("True");
		var walker = Host.Find ("Player").GetComponent<FPSRigidBodyWalker> ();
		// Dual mode walks forward on its own, so inside the ladder at x=10 that walk turns into
		// climbing: y rises while z stays near 0.
		Host.Find ("Player").transform.position = new Vector3 (10, 1, 0);
		Host.Wait (0.25f);
		Assert.True (walker.climbing);
		Assert.True (Play.At ("Player").y > 1.5f);
		Assert.Equal (0, Play.At ("Player").z, 1);
		Host.Find ("Player").transform.position = new Vector3 (0, 1, -5);
		Host.Frames (2);
		Assert.False (walker.climbing);
	}

	[Fact]
	public void ElevatorGoesDownToPointBAndBackUp ()
	{
		Play.Level ("False");
		// After 0.5 s the elevator is heading down; a second later it is rising, from a y between
		// -0.1 and 3.
		Host.Wait (0.5f);
		float y = Play.At ("Elevator").y;
		Host.Frames (1);
		Assert.True (Play.At ("Elevator").y < y);
		Host.Wait (1);
		y = Play.At ("Elevator").y;
		Host.Frames (1);
		Assert.True (Play.At ("Elevator").y > y);
		Assert.InRange (y, -0.1f, 3);
	}

	[Fact]
	public void PlatformGoesDiagonallyToPointBAndBack ()
	{
		Play.Level ("False");
		Host.Wait (1);
		Assert.InRange (Play.At ("Platform").z, 7.5f, 8.5f);
		// After 1 s x + z = 25, so the platform runs along that diagonal; by 2 s z is falling on
		// the way back.
		Assert.Equal (25, Play.At ("Platform").x + Play.At ("Platform").z, 3);
		Host.Wait (1);
		float z = Play.At ("Platform").z;
		Host.Frames (1);
		Assert.True (Play.At ("Platform").z < z);
	}

	[Fact]
	public void DistanceLogsHowFarTheEnemyIsAndWhenItIsClose ()
	{
		Play.Level ("False", "FatZombie1");
		Host.Find ("FatZombie1").transform.position = new Vector3 (0, 1, 10);
		Host.Find ("Distance").SetActive (true);
		Host.Frames (1);
		// With the zombie at z=10 the log holds "5" and "10"; "yoohoo/" appears only once it is
		// moved to z=4.
		Assert.True (Play.Logged ("5"));
		Assert.True (Play.Logged ("10"));
		Assert.False (Play.Logged ("yoohoo/"));
		Host.Find ("FatZombie1").transform.position = new Vector3 (0, 1, 4);
		Host.Frames (1);
		Assert.True (Play.Logged ("yoohoo/"));
	}

	[Fact]
	public void AdSceneCallsTheAdManagerAfterTwoSeconds ()
	{
		Play.Scene ("adScene");
		Host.Wait (1.9f);
		Assert.False (Play.Logged ("ad: call_Vast3D"));
		Host.Wait (0.2f);
		Assert.True (Play.Logged ("ad: call_Vast3D"));
	}

	[Fact]
	public void FpsCounterShowsTheFrameRate ()
	{
		Play.Level ("False");
		Host.Wait (0.6f);
		Assert.Equal ("60.0", Host.Find ("FPS").GetComponent<UnityEngine.UI.Text> ().text);
		Assert.Equal (60, fpscsharp.fpsvalue);
		// A device whose numbers use a decimal comma reads the same value.
		var comma = (CultureInfo)CultureInfo.InvariantCulture.Clone ();
		comma.NumberFormat.NumberDecimalSeparator = ",";
		comma.NumberFormat.NumberGroupSeparator = ".";
		var culture = CultureInfo.CurrentCulture;
		CultureInfo.CurrentCulture = comma;
		try {
			Play.Level ("False");
			Host.Wait (0.6f);
			Assert.Equal (60, fpscsharp.fpsvalue);
		} finally {
			// Restored even when an assert fails, because later tests in the same process would
			// inherit the comma culture.
			CultureInfo.CurrentCulture = culture;
		}
	}

	[Fact]
	public void MovementWalksAlongTheGaze ()
	{
		Play.Level ("False");
		Vector3 at = Play.At ("Mover");
		Host.Frames (10);
		// Ten frames move the mover 2 units in z, 0.2 per frame.
		Assert.Equal (at.z + 2, Play.At ("Mover").z, 3);
	}

	[Fact]
	public void PreferencesShowTheControlsOfTheSavedMode ()
	{
		Play.Level ("True");
		// The saved DualMode decides which set is active: "True" shows only the dual-mode
		// controls, "False" the touch controls and joystick.
		Assert.True (Host.Find ("DualModeControls").activeSelf);
		Assert.False (Host.Find ("TouchControls").activeSelf);
		Assert.False (Host.Find ("Joystick").activeSelf);
		Play.Level ("False");
		Assert.False (Host.Find ("DualModeControls").activeSelf);
		Assert.True (Host.Find ("TouchControls").activeSelf);
		Assert.True (Host.Find ("Joystick").activeSelf);
	}

	[Fact]
	public void TouchDragInTheMiddleStripLooksAroundWithPitchClamped ()
	{
		Play.Level ("False");
		var look = Host.Find ("Main Camera").GetComponent<MouseLock> ();
		// x=100 lies outside the middle strip, so no turn; at x=640 a drag of (10, 100) gives yaw
		// 5, half the drag, and pitch 20, clamped.
		Host.Touch (100, 360, 10, 0);
		Host.Frames (1);
		Assert.Equal (0, look.rotationX);
		Engine.touches.Clear ();
		Host.Touch (640, 360, 10, 100);
		Host.Frames (1);
		Assert.Equal (5, look.rotationX);
		Assert.Equal (20, look.rotationY);
		Assert.Equal (5, Host.Find ("Main Camera").transform.localRotation.eulerAngles.y, 0);
	}

	[Fact]
	public void EditorLooksAroundByDraggingTheMouse ()
	{
		Play.Scene ("zombie", "False", true);
		var look = Host.Find ("Main Camera").GetComponent<MouseLock> ();
		Host.Frames (1);
		Engine.axes ["Mouse X"] = 10;
		// Mouse X alone turns nothing; with Mouse0 held, 10 turns the view by 5.
		Host.Mouse (640, 360);
		Host.Frames (1);
		Assert.Equal (0, look.rotationX);
		Engine.held.Add (KeyCode.Mouse0);
		Host.Frames (1);
		Assert.Equal (5, look.rotationX);
	}

	[Fact]
	public void ClampAngleWrapsOneTurnThenClamps ()
	{
		var look = new MouseLock ();
		// 370 and -370 wrap one turn to 10 and -10 instead of clamping to 360; 25 clamps to 20.
		Assert.Equal (10, look.ClampAngle (370, -360, 360));
		Assert.Equal (-10, look.ClampAngle (-370, -360, 360));
		Assert.Equal (20, look.ClampAngle (25, -20, 20));
	}
}
