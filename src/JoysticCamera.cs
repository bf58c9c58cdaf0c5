/*
 * Each frame, orbits this object around target about a vertical axis taken from the camera
 * joystick's horizontal input.
 */
using UnityEngine;
using UnityEngine.UI;

public class JoysticCamera : MonoBehaviour
{
	public Transform target;
	public Vector3 mov;
	
	void Start ()
	{
		
	}
	
	void Update ()
	{
		mov = new Vector3(0,TouchControlsKit.InputManager.GetAxis("Camera","Horizontal"),0);
		transform.RotateAround(target.position,mov,90*Time.deltaTime);
	}
}
