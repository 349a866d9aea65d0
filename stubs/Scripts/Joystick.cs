// Replaces the touch joystick: the offset of a touch inside its area from the area's centre.
using UnityEngine;

public class Joystick : MonoBehaviour {
	public Rect area = new Rect (0, 0, 320, 360); //in screen pixels from the bottom-left, as touches are
	public Vector2 position; //-1 to 1 on each axis, zero with no touch inside

	void Update () {
		position = new Vector2 (0, 0);
		for (int i = 0; i < Input.touchCount; i++) {
			Vector2 p = Input.GetTouch (i).position;
			if (area.Contains (p)) {
				position = new Vector2 ((p.x - area.x) / area.width * 2 - 1, (p.y - area.y) / area.height * 2 - 1);
				break;
			}
		}
	}
}
