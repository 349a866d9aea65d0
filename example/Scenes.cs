// The host's part: builds in code the objects of each scene, as the scene files would hold them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Scenes
{
	// The build list: index 1 is the level that Menu's Play loads.
	public static readonly string[] levels = { "MEP_Cave_Scene", "Terrain1", "zombie", "adScene", "Menu" };

	public static void Build (string name)
	{
		if (name == "MEP_Cave_Scene") {
			GameObject menu = Make ("MainMenu", 0, 0, 0, null);
			menu.AddComponent<AudioSource> ().clip = new AudioClip { name = "menu music" };
			menu.AddComponent<mainmenu> ();
		} else if (name == "Menu") {
			GameObject menu = Make ("Menu", 0, 0, 0, null);
			menu.AddComponent<AudioSource> ().clip = new AudioClip { name = "menu music" };
			menu.AddComponent<Menu> ();
		} else if (name == "adScene") {
			GameObject ads = Make ("Ads", 0, 0, 0, null);
			ads.AddComponent<experianceAds> ().myObj = ads.AddComponent<CallAdManager> ();
		} else if (name == "zombie" || name == "Terrain1") {
			Level ();
		} else {
			Debug.Log ("error: no scene " + name);
		}
		foreach (GameObject root in Engine.roots.ToList ())
			Fill (root);
	}

	static void Level ()
	{
		GameObject rig = Make ("PlayerRig", 0, 0, 0, null);
		GameObject player = Make ("Player", 0, 1, 0, rig);
		player.tag = "Player";
		player.layer = 11;
		Box (player, 1, 2, 1, false);
		player.AddComponent<Rigidbody> ();
		GameObject camera = Make ("Main Camera", 0, 1.6f, 0, player);
		camera.tag = "MainCamera";
		camera.AddComponent<Camera> ();
		camera.AddComponent<MouseLock> ();
		GameObject weapons = Make ("Weapons", 0, 1.4f, 0.3f, camera);
		GameObject pistol = Make ("Pistol", 0, 1.4f, 0.3f, weapons);
		pistol.AddComponent<WeaponBehavior> ();
		weapons.AddComponent<PlayerWeapons> ().weaponOrder = new[] { pistol };
		foreach (string part in new[] { "pasted__polySurface2", "polySurface2", "polySurface3" })
			Make (part, 0, 1.4f, 0.3f, pistol).AddComponent<MeshRenderer> ();
		Box (GameObject.Find ("pasted__polySurface2"), 0.2f, 0.2f, 0.5f, false).enabled = false;

		GameObject joystick = Make ("Joystick", 0, 0, 0, null);
		FPSPlayer fps = player.AddComponent<FPSPlayer> ();
		fps.use = KeyCode.E;
		fps.restartScene = KeyCode.R;
		fps.zoom = KeyCode.Z;
		fps.sprint = KeyCode.LeftShift;
		fps.levelLoadFadeObj = Engine.Prefab ("LevelLoadFade");
		fps.levelLoadFadeObj.AddComponent<LevelLoadFade> ();
		fps.painFadeObj = Engine.Prefab ("PainFade");
		fps.painFadeObj.AddComponent<PainFade> ();
		fps.weaponObj = weapons;
		fps.shadow = Make ("BlobShadow", 0, 0, 0, player).AddComponent<Projector> ();
		fps.myjoystick1 = joystick.AddComponent<Joystick> ();
		fps.rayMask = 1 << 9;
		player.AddComponent<FPSRigidBodyWalker> ();
		player.AddComponent<Ironsights> ();

		GameObject gui = Make ("GUI", 0, 0, 0, null);
		gui.AddComponent<AudioSource> ().clip = new AudioClip { name = "level music" };
		gui.AddComponent<SimpleGUI> ().joystick = joystick;

		foreach (var z in new[] { Tuple.Create ("FatZombie1", 8f, 8f), Tuple.Create ("FemaleZombie1", -8f, 10f), Tuple.Create ("MaleZombie1", 0f, -12f) }) {
			GameObject zombie = Make (z.Item1, z.Item2, 0, z.Item3, null);
			zombie.tag = "Enemy";
			Box (zombie, 1, 2, 1, false).center = new Vector3 (0, 1, 0);
			zombie.AddComponent<NavMeshAgent> ().speed = 5;
			zombie.AddComponent<Animation> ();
			ZombieAI ai = zombie.AddComponent<ZombieAI> ();
			ai.AttackDistance = 3.5f;
			ai.MoveDistance = 18;
			Box (Make ("Bip01 Head", z.Item2, 2, z.Item3, zombie), 0.4f, 0.4f, 0.4f, false);
		}

		GameObject bullet = Make ("Bullet", 30, 1, -30, null);
		Box (bullet, 0.2f, 0.2f, 0.2f, false);
		bullet.AddComponent<Rigidbody> ();
		bullet.AddComponent<collision> ();

		GameObject pickup = Make ("HealthPickup", 0, 1.6f, 1.5f, null);
		pickup.tag = "PickUp";
		pickup.layer = 9;
		Box (pickup, 0.5f, 0.5f, 0.5f, false);
		pickup.AddComponent<HealthPickup> ();

		GameObject ladder = Make ("Ladder", 10, 1.5f, 0, null);
		Box (ladder, 1, 3, 1, true);
		ladder.AddComponent<Ladder> ().playerObj = player;

		MovingElevator elevator = Make ("Elevator", 20, 3, 0, null).AddComponent<MovingElevator> ();
		elevator.pointB = Make ("ElevatorBottom", 20, 0, 0, null).transform;
		elevator.speed = 0.05f;
		MovingPlatform platform = Make ("Platform", 20, 0, 5, null).AddComponent<MovingPlatform> ();
		platform.pointB = Make ("PlatformEnd", 20, 0, 10, null).transform;
		platform.speed = 0.05f;

		// In the editor, Reset gives the death zone its trigger box.
		GameObject death = Make ("DeathZone", -10, 1, 0, null);
		death.AddComponent<InstantDeathCollider> ();
		if (!death.GetComponent<BoxCollider> ())
			Box (death, 1, 1, 1, true);
		death.GetComponent<BoxCollider> ().size = new Vector3 (4, 2, 4);

		prefernces controls = Make ("Preferences", 0, 0, 0, null).AddComponent<prefernces> ();
		controls.control1 = Make ("DualModeControls", 0, 0, 0, null);
		controls.control2 = Make ("TouchControls", 0, 0, 0, null);
		controls.joystick = joystick;

		GameObject mover = Make ("Mover", 0, 0, -30, null);
		mover.AddComponent<CharacterController> ();
		mover.AddComponent<movement> ().cameraobj = camera;

		GameObject counter = Make ("FPS", 0, 0, 0, null);
		counter.AddComponent<fpscsharp> ().fpstext = counter.AddComponent<Text> ();

		// Off at the start: it logs every frame. "active Distance on" turns it on.
		GameObject logger = Make ("Distance", 0, 0, 0, null);
		logger.AddComponent<distance> ().player = player.transform;
		logger.SetActive (false);
	}

	static GameObject Make (string name, float x, float y, float z, GameObject parent)
	{
		var g = new GameObject (name);
		if (parent)
			g.transform.parent = parent.transform;
		g.transform.position = new Vector3 (x, y, z);
		return g;
	}

	static BoxCollider Box (GameObject g, float x, float y, float z, bool trigger)
	{
		BoxCollider box = g.AddComponent<BoxCollider> ();
		box.size = new Vector3 (x, y, z);
		box.isTrigger = trigger;
		return box;
	}

	public static IEnumerable<GameObject> Everything (GameObject g)
	{
		return new[] { g }.Concat (g.transform.children.SelectMany (c => Everything (c.gameObject)));
	}

	// Every texture, clip, skin and prefab field left empty gets a blank placeholder named after
	// the field.
	static void Fill (GameObject root)
	{
		foreach (Component c in Everything (root).SelectMany (g => g.components))
			foreach (FieldInfo f in c.GetType ().GetFields (BindingFlags.Instance | BindingFlags.Public).Where (f => f.GetValue (c) == null)) {
				Type t = f.FieldType;
				if (t == typeof(Texture) || t == typeof(Texture2D))
					f.SetValue (c, new Texture2D { name = f.Name });
				else if (t == typeof(AudioClip))
					f.SetValue (c, new AudioClip { name = f.Name });
				else if (t == typeof(AnimationClip))
					f.SetValue (c, new AnimationClip { name = f.Name });
				else if (t == typeof(GameObject))
					f.SetValue (c, Engine.Prefab (f.Name));
				else if (t == typeof(GUISkin))
					f.SetValue (c, new GUISkin { name = f.Name, customStyles = Enumerable.Range (0, 26).Select (i => new GUIStyle { name = "style" + i }).ToArray () });
			}
	}
}
