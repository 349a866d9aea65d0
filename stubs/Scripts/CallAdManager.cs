// Replaces the video ad plug-in's CallAdManager: no ad is shown here, the call is logged.
using UnityEngine;

public class CallAdManager : MonoBehaviour {
	public void call_Vast3D () { Debug.Log ("ad: call_Vast3D"); }
}
