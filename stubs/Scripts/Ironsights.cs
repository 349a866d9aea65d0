// Replaces the FPS kit's Ironsights: the weapon state that FPSPlayer reads.
using UnityEngine;

public class Ironsights : MonoBehaviour {
	public bool reloading;
}
