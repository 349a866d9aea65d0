// Replaces the FPS kit's PlayerWeapons: the weapon state that FPSPlayer reads.
using UnityEngine;

public class PlayerWeapons : MonoBehaviour {
	public GameObject[] weaponOrder;
	public int childNum;
	public bool switching;
}
