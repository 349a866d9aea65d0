// Replaces the FPS kit's FPSRigidBodyWalker: moves the player from FPSPlayer's movement flags,
// without physics.
using UnityEngine;

public class FPSRigidBodyWalker : MonoBehaviour {
	public float walkSpeed = 4.0f;
	public bool climbing;
	public bool canRun; //true while the sprint key is held
	public float sprintStopTime; //when the sprint key was let go

	void FixedUpdate () {
		if (Input.GetKey (GetComponent<FPSPlayer> ().sprint)) {
			canRun = true;
		} else if (canRun) {
			canRun = false;
			sprintStopTime = Time.time;
		}
		Vector3 move = Vector3.zero;
		if (FPSPlayer.moveForward)
			move += climbing ? Vector3.up : transform.forward;
		if (FPSPlayer.moveBack)
			move -= transform.forward;
		// FPSPlayer sets strafeLeft for a joystick pushed right, and strafeRight for one pushed left.
		if (FPSPlayer.strafeLeft)
			move += transform.right;
		if (FPSPlayer.strafeRight)
			move -= transform.right;
		transform.position += move * walkSpeed * Time.fixedDeltaTime;
	}
}
