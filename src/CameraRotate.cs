using UnityEngine;

public class CameraRotate : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// Yaw only, taken per frame straight from the axis value with no deltaTime scaling.
		this.transform.Rotate (0, TouchControlsKit.InputManager.GetAxis ("Camera", "Horizontal"), 0);

	}
}
