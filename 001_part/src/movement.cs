using UnityEngine;

public class movement : MonoBehaviour {

	CharacterController controller;
	public GameObject cameraobj;
	
	void Start(){
		controller = GetComponent<CharacterController>();
	}
	
	void Update ()
	{

		// Moves 0.2 units each frame along the gaze, so speed follows the frame rate.
		controller.Move(cameraobj.transform.forward*0.2f);
	}
}
