/*
 * Drives an object from two touch joysticks and keeps six animated stags and several audio sources
 * in step with its motion. FixedUpdate moves and turns the transform from the stick axes, while
 * Update ramps forwardspeed during held input, plays a periodic sound and picks idle, walk or run.
 * The mode flags are set at the end of Update and read at the start of the next one, so each
 * change shows one frame later.
 */
using UnityEngine;

public class ControllerScript : MonoBehaviour {

	public float forwardspeed;

	public float rotationspeed;

	public GameObject santaClaus;

	public GameObject santaSliegh;

	public GameObject stag1;

	public GameObject stag2;

	public GameObject stag3;

	public GameObject stag4;

	public GameObject stag5;

	public GameObject stag6;

	bool movement;

	bool rotationcheck;

	bool idleanimation;

	bool walkanimation;

	bool runanimation;

	bool rightjoy;

	bool leftjoy;

	float tempspeed;

	/// <summary>
	/// Seconds left until the next forwardspeed step; refilled to 1 on each step and whenever the
	/// left stick's vertical axis returns to zero.
	/// </summary>
	float timer = 1f;

	/// <summary>
	/// Countdown in seconds between plays of the santaClaus audio source.
	/// </summary>
	float santasoundtimer = 10f;

	// Use this for initialization
	void Start () {
		
		// Keeps the Inspector value so Update can restore it after speed ramping.
		tempspeed = forwardspeed;
	}
	
	/// <summary>
	/// The right stick's vertical axis moves along local Y at half speed, the left stick's
	/// horizontal axis turns about world Y, and its vertical axis moves along local Z; inside
	/// FixedUpdate, Time.deltaTime yields the fixed timestep.
	/// </summary>
	void FixedUpdate () 
	{
		gameObject.transform.Translate (0, TouchControlsKit.InputManager.GetAxis ("JoystickRight", "Vertical")*Time.deltaTime*forwardspeed/2, 0, Space.Self);

		gameObject.transform.Rotate (0, TouchControlsKit.InputManager.GetAxis ("JoystickLeft", "Horizontal") * Time.deltaTime * rotationspeed, 0, Space.World);
			
		gameObject.transform.Translate (0, 0, TouchControlsKit.InputManager.GetAxis ("JoystickLeft", "Vertical") * Time.deltaTime * forwardspeed, Space.Self);
	}

	void Update()
	{
		// Counts down each frame; on reaching zero the sound plays once and the countdown restarts
		// at 10.
		if (santasoundtimer >= 0) 
		{
			santasoundtimer -= Time.deltaTime;
		}
			
		if (santasoundtimer <= 0) 
		{
			santasoundtimer = 10f;

			santaClaus.GetComponent<AudioSource> ().Play ();
		}

		// These flags hold the mode chosen at the end of the previous Update.
		if (idleanimation) 
		{
			stag1.GetComponent<Animation> ().Play ("idle2");
			stag2.GetComponent<Animation> ().Play ("idle2");
			stag3.GetComponent<Animation> ().Play ("idle2");
			stag4.GetComponent<Animation> ().Play ("idle2");
			stag5.GetComponent<Animation> ().Play ("idle2");
			stag6.GetComponent<Animation> ().Play ("idle2");

			DeerSoundsStop ();
		}

		if (walkanimation) 
		{
			stag1.GetComponent<Animation> ().Play ("walk");
			stag2.GetComponent<Animation> ().Play ("walk");
			stag3.GetComponent<Animation> ().Play ("walk");
			stag4.GetComponent<Animation> ().Play ("walk");
			stag5.GetComponent<Animation> ().Play ("walk");
			stag6.GetComponent<Animation> ().Play ("walk");

			// Only stag1's source is checked, and all six are restarted together once it has
			// stopped, so the team's calls stay aligned.
			if (!stag1.GetComponent<AudioSource> ().isPlaying) 
			{
				DeerSoundsPlay ();
			}
		}

		if (runanimation) 
		{
			stag1.GetComponent<Animation> ().Play ("run");
			stag2.GetComponent<Animation> ().Play ("run");
			stag3.GetComponent<Animation> ().Play ("run");
			stag4.GetComponent<Animation> ().Play ("run");
			stag5.GetComponent<Animation> ().Play ("run");
			stag6.GetComponent<Animation> ().Play ("run");

			if (!stag1.GetComponent<AudioSource> ().isPlaying) 
			{
				DeerSoundsPlay ();
			}
		}
			
		if (TouchControlsKit.InputManager.GetAxis ("JoystickLeft", "Vertical") != 0)
		{
			if (!santaSliegh.GetComponent<AudioSource> ().isPlaying) 
				{
					santaSliegh.GetComponent<AudioSource> ().Play ();
				}
					
			movement = true;

			if (timer >= 0) 
			{
				timer -= Time.deltaTime;
			}

			// Adds 0.2 once per second of held input until the speed is no longer below 4;
			// starting from 3, it reads 3.2 after about one second.
			if (timer <= 0) 
			{
				timer = 1f;

				if (forwardspeed < 4f) 
				{
					forwardspeed += 0.2f;
				}
			}
		} 
		else 
		{
			if (santaSliegh.GetComponent<AudioSource> ().isPlaying) 
			{
				santaSliegh.GetComponent<AudioSource> ().Stop ();
			}

			// Releasing the stick drops speed back to its starting value and restarts the step
			// timer.
			timer = 1f;

			forwardspeed = tempspeed;

			movement = false;

		}

		if (TouchControlsKit.InputManager.GetAxis ("JoystickRight", "Vertical") != 0) 
		{
			rotationcheck = true;
		} 
		else 
		{
			rotationcheck = false;
		}

		// Here and in the rotating case below, a left-stick vertical value above 3 selects run at
		// pitch 1.2, and any other nonzero value selects walk at pitch 0.7.
		if (movement && !rotationcheck)
		{
			if (TouchControlsKit.InputManager.GetAxis ("JoystickLeft", "Vertical") > 3f)
			{
				runanimation = true;
				walkanimation = false;
				idleanimation = false;

				DeerSoundPitch (1.2f);
			}
			else
			{
				walkanimation = true;
				runanimation = false;
				idleanimation = false;

				DeerSoundPitch (0.7f);
			}
		}

		if (!movement && !rotationcheck) 
		{
			idleanimation = true;
			walkanimation = false;
			runanimation = false;
		}

		// Right-stick input alone selects walk without changing the pitch.
		if (rotationcheck && !movement)//turns off idle
		{
			walkanimation = true;
			idleanimation = false;
			runanimation = false;
		}

		if (movement && rotationcheck) 
		{
			if (TouchControlsKit.InputManager.GetAxis ("JoystickLeft", "Vertical") > 3f)
			{
				runanimation = true;
				walkanimation = false;
				idleanimation = false;

				DeerSoundPitch (1.2f);
			}
			else
			{
				walkanimation = true;
				runanimation = false;
				idleanimation = false;

				DeerSoundPitch (0.7f);
			}
		}
	}

	public void DeerSoundsStop()
	{
		stag1.GetComponent<AudioSource> ().Stop ();
		stag2.GetComponent<AudioSource> ().Stop ();
		stag3.GetComponent<AudioSource> ().Stop ();
		stag4.GetComponent<AudioSource> ().Stop ();
		stag5.GetComponent<AudioSource> ().Stop ();
		stag6.GetComponent<AudioSource> ().Stop ();
	}

	public void DeerSoundsPlay()
	{
		stag1.GetComponent<AudioSource> ().Play ();
		stag2.GetComponent<AudioSource> ().Play ();
		stag3.GetComponent<AudioSource> ().Play ();
		stag4.GetComponent<AudioSource> ().Play ();
		stag5.GetComponent<AudioSource> ().Play ();
		stag6.GetComponent<AudioSource> ().Play ();
	}

	public void DeerSoundPitch(float value)
	{
		stag1.GetComponent<AudioSource> ().pitch = value;
		stag2.GetComponent<AudioSource> ().pitch = value;
		stag3.GetComponent<AudioSource> ().pitch = value;
		stag4.GetComponent<AudioSource> ().pitch = value;
		stag5.GetComponent<AudioSource> ().pitch = value;
		stag6.GetComponent<AudioSource> ().pitch = value;
	}

	/// <summary>
	/// Vibrates the handheld device on every collision this object enters.
	/// </summary>
	public void OnCollisionEnter (Collision col)
	{
		Handheld.Vibrate ();
	}
}
