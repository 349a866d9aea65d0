using UnityEngine;

public class movement : MonoBehaviour {

	CharacterController controller;
	public GameObject cameraobj;
	
	void Start(){
		controller = GetComponent<CharacterController>();
	}
	
	void Update ()
	{

		// Moves 12 units a second along the gaze: 0.2 a frame at 60 frames a second.
		controller.Move(cameraobj.transform.forward*12f*Time.deltaTime);
	}
}
