// Replaces the FPS kit's LevelLoadFade: the timing of the fade, without drawing it.
using UnityEngine;

public class LevelLoadFade : MonoBehaviour {
	// Fading in, the object goes after length seconds; fading out, the loaded level is loaded
	// again then.
	public void FadeAndLoadLevel (Color color, float length, bool fadeIn) {
		Debug.Log (fadeIn ? "fade: in" : "fade: out");
		if (fadeIn)
			Destroy (gameObject, length);
		else
			Invoke ("LoadLevel", length);
	}

	void LoadLevel () {
		Application.LoadLevel (Application.loadedLevelName);
	}
}
