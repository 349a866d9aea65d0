/*
 * Kills the player on entering this trigger, and destroys any other entering object, or the object
 * holding its rigidbody.
 */
using UnityEngine;

public class InstantDeathCollider : MonoBehaviour {
			void OnTriggerEnter(Collider col) {
				var player = col.GetComponent<FPSPlayer>();
				if (player) {
					// HealPlayer caps hit points at maximumHitPoints, so this damage takes them
					// below zero and Die runs.
					player.ApplyDamage(player.maximumHitPoints + 1);
				} else if (col.rigidbody) {
						Destroy(col.rigidbody.gameObject);
				} else {
						Destroy(col.gameObject);
				}
			}
			
			void Reset () {
				
				if (collider == null) {
					gameObject.AddComponent<BoxCollider>();
					collider.isTrigger = true;
				}
			}
}
