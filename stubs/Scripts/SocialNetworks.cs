// Replaces the share plug-in's SocialNetworks: nothing is shared here, the call is logged.
using UnityEngine;

public class SocialNetworks {
	public static void ShareURL (string title, string url) { Debug.Log ("share: " + title + " " + url); }
}
