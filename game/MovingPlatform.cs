/*
 * Moves this object back and forth between its start z and pointB's z, reversing at either end,
 * once per frame.
 */
using UnityEngine;
using System.Collections;

public class MovingPlatform : MonoBehaviour {
		public Transform pointB;
		public float speed = 1;
		private Vector3 pointA;
		private float direction = 1;

		IEnumerator Start () {
				pointA = transform.position;
				while (true) {
						if (transform.position.z < pointA.z) {
								direction = 1;
						} else if (transform.position.z > pointB.position.z) {
								direction = -1;
						}
						float delta = Time.deltaTime * 60;
						// x shifts by the negative of the z step, so the path is diagonal: at 60
						// fps with speed 1, heading toward pointB moves z +1 and x -1 per frame.
						transform.Translate(direction*-speed*delta, 0, direction * speed * delta, Space.World);
						
						yield return null;
				}
		}
}
