/*
 * Awake enables control1 when DualMode is "True", or control2 and the joystick when it is "False".
 * Any other value leaves all three unchanged.
 */
using UnityEngine;

public class prefernces : MonoBehaviour {
	public GameObject control1;
	public GameObject control2;
	public GameObject joystick;
	void Awake(){
		if (PlayerPrefs.GetString ("DualMode") == "True") {
			control1.SetActive (true);
			control2.SetActive(false);
			joystick.SetActive(false);
		}
		if (PlayerPrefs.GetString ("DualMode") == "False") {
			control1.SetActive (false);
			control2.SetActive(true);
			joystick.SetActive(true);
		}
	}

}
