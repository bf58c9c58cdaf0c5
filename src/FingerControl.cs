/*
 * Each frame while the screen is touched, moves this object toward the first touch's world point
 * at depth 35, keeping its own z.
 */
using UnityEngine;

public class FingerControl : MonoBehaviour 
{ 
	public Vector3 pos;

	void Start ()
	{
	
	}

	void Update ()
	{
		if (Input.touchCount > 0)
		{
				pos = Camera.main.ScreenToWorldPoint (new Vector3 (Input.GetTouch (0).position.x, Input.GetTouch (0).position.y, 35f));

				transform.position = Vector3.MoveTowards (transform.position, new Vector3 (pos.x, pos.y, transform.position.z), Time.deltaTime * 5000);
		}
	}
}
