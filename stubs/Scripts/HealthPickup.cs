// Replaces the FPS kit's health pick-up: answers FPSPlayer's PickUpItem message.
using UnityEngine;

public class HealthPickup : MonoBehaviour {
	public float healthToAdd = 25.0f;

	void PickUpItem () {
		FPSPlayer player = GameObject.FindWithTag ("Player").GetComponent<FPSPlayer> ();
		player.HealPlayer (healthToAdd);
		Debug.Log ("pick-up: health " + player.hitPoints);
		Destroy (gameObject);
	}
}
