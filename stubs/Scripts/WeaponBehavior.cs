// Replaces the FPS kit's WeaponBehavior: the weapon state that FPSPlayer reads.
using UnityEngine;

public class WeaponBehavior : MonoBehaviour {
	public float meleeSwingDelay;
	public bool unarmed;
	public int bulletsPerClip;
	public int bulletsToReload;
	public float reloadLastStartTime;
	public float reloadLastTime;
	public bool lastReload;
}
