/*
 * Sets the player's climbing flag while a Player-tagged collider is inside this trigger, and
 * clears it on exit.
 */
using UnityEngine;

public class Ladder : MonoBehaviour {
		private bool triggerState;
		public GameObject playerObj;

		void OnTriggerEnter(Collider other) {
				var playerMove = playerObj.GetComponent<FPSRigidBodyWalker>();
				// triggerState stops repeated enters from acting again until an exit resets it.
				if (triggerState == false) { 
						if (other.gameObject.tag == "Player") {
								triggerState = true;
								playerMove.climbing = true;
						}
				}
		}

		void OnTriggerExit(Collider other) {
				var playerMove = playerObj.GetComponent<FPSRigidBodyWalker>();
				if (other.gameObject.tag == "Player") {
						triggerState = false;
						playerMove.climbing = false;
				}
		}
}
