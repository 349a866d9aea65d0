using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is one shared world, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Starts a scene through the example's host, from clear PlayerPrefs.
static class Play
{
	public static void Scene (string name, string dualMode = null, bool editor = false)
	{
		PlayerPrefs.DeleteAll ();
		if (dualMode != null) {
			PlayerPrefs.SetString ("DualMode", dualMode);
			PlayerPrefs.SetString ("SoundOn", "True");
			PlayerPrefs.SetString ("MusicOn", "True");
		}
		Menu.isQuit = false;
		Host.Start (name, editor);
	}

	// The level with only the zombies named kept, after its first frame.
	public static FPSPlayer Level (string dualMode, params string[] zombies)
	{
		Scene ("zombie", dualMode);
		foreach (string z in new[] { "FatZombie1", "FemaleZombie1", "MaleZombie1" }.Except (zombies))
			Host.Find (z).SetActive (false);
		Host.Frames (1);
		return Host.Find ("Player").GetComponent<FPSPlayer> ();
	}

	// The bullet onto the zombie's body, then two frames for the hit.
	public static void Kill (string zombie)
	{
		Host.Find ("Bullet").transform.position = At (zombie) + new Vector3 (0, 1, 0);
		Host.Frames (2);
	}

	public static bool Logged (string line) { return Engine.log.Contains (line); }
	public static int Count (string line) { return Engine.log.Count (l => l == line); }
	public static bool Drawn (string start) { return Engine.drawn.Any (d => d.StartsWith (start)); }
	public static Vector3 At (string name) { return Host.Find (name).transform.position; }
}
