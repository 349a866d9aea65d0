// Replaces the FPS kit's PainFade: the pain flash, without drawing it.
using UnityEngine;

public class PainFade : MonoBehaviour {
	public void FadeIn (Color color, float length) {
		Debug.Log ("fade: pain flash");
		Destroy (gameObject, length);
	}
}
