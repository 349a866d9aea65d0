/*
 * Moves this object up and down forever, with its start height as the top and pointB's height as
 * the bottom, reversing at either end.
 */
using UnityEngine;
using System.Collections;

public class MovingElevator : MonoBehaviour {
		public Transform pointB;
		public float speed = 1;
		
		private Vector3 pointA;
		private float direction = 1;

		IEnumerator Start () {
				pointA = transform.position;
				while (true) {
						if (transform.position.y > pointA.y) {
								direction = -1;
						} else if (transform.position.y < pointB.position.y) {
								direction = 1;
						}
						// Scales the step to 60 frames per second: at 30 fps delta is 2, so each
						// frame moves 2 × speed.
						float delta = Time.deltaTime * 60;
						transform.Translate(0, direction * speed * delta, 0, Space.World);
						
						yield return null;
				}
		}
}
