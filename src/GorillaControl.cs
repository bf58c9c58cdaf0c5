/*
 * Moves a character from a touch joystick and turns three button-triggered attacks into score.
 * Each attack button sets a flag, and Update waits a fixed delay before opening a 3-second window.
 * During that window, every leaf-particle object within the attack's radius is switched on, and
 * each switch-on adds one to the static levelscore that General displays and tests. When any
 * window ends, StopLeaves switches all leaves off, so a later attack can score them again.
 * Movement runs in FixedUpdate; animation choice runs in Update.
 */
using UnityEngine;
using UnityEngine.UI;
using TouchControlsKit;
using UnityEngine.SceneManagement;

/// <summary>
/// levelscore is static so that General can read it without a reference. Start resets it to 0 on
/// every scene load.
/// </summary>
public class GorillaControl : MonoBehaviour
{
    public GameObject GsoundCheekh;
    public GameObject GsoundMukay;
    public GameObject GsoundGhussa;
	/// <summary>
	/// Index-aligned with leaves and rewritten every frame. It is sized once in Start, so replacing
	/// leaves later would need a matching resize.
	/// </summary>
	public float[] distances;
	public GameObject[] leaves;
	public GameObject fierceMark;
	public GameObject markPoint;
    public GameObject maincamera;

    // Raftar Body kast rotatian
    public float transformspeed;
    public float rotationspeed;

    public bool fierceModeBoolOthers;
    public bool mukaybool;
    public bool chekhainbool;
    public bool check;
    public bool chekhaincheck;
    public bool mukaycheck;
    /// <summary>
    /// Delays in seconds between a button press and its effect. Each is restored to its starting
    /// constant when it fires, so a changed inspector value applies only to the first press.
    /// </summary>
    public float fierceModeFloatothers = 1.3f;
    public float mukaytimer = 1f;
    public float chekhaintimer = 1.6f;
    /// <summary>
    /// Lengths of the three scoring windows. Each is reset to 3 when its window ends.
    /// </summary>
    private float checktimer = 3f;
    private float mukaychecktimer = 3f;
    private float chekhainchecktimer = 3f;
	public static int levelscore;
    public static bool once;
    // Use this for initialization
    void Start()
    {
        GsoundCheekh = GameObject.FindGameObjectWithTag("Gcheekh");
        GsoundGhussa = GameObject.FindGameObjectWithTag("Gghussa");
        GsoundMukay = GameObject.FindGameObjectWithTag("Gmukay");

        once = false;

		levelscore = 0;
		// The tag lookup finds only active objects, so the leaves must be active when the scene
		// starts. They are then all switched off.
		leaves = GameObject.FindGameObjectsWithTag ("LeavesParticle");

		for (int i = 0; i < leaves.Length; i++) {
			leaves [i].SetActive (false);
		}

		distances = new float[leaves.Length];



    }
    


    // Update is called once per frame
    void Update()
    {
		// The window timers run before the leaf loop. On the frame a window closes, StopLeaves
		// clears every leaf first; if another window is still open, leaves in its radius are relit
		// and scored again that same frame.
		if (check) {
			if(checktimer>=0f)
			{
				checktimer=checktimer-Time.deltaTime;
			}
			if(checktimer<=0f)
			{
				checktimer =3f;
				check=false;
				StopLeaves();
			}
		}

		if (mukaycheck) {
			if (mukaychecktimer >= 0f) {
				mukaychecktimer = mukaychecktimer - Time.deltaTime;
			}
			if (mukaychecktimer <= 0f) {
				mukaychecktimer = 3f;
				mukaycheck = false;
				StopLeaves ();
			}
		}
		if (chekhaincheck) {
			if (chekhainchecktimer >= 0f) {
				chekhainchecktimer = chekhainchecktimer - Time.deltaTime;
			}
			if (chekhainchecktimer <= 0f) {
				chekhainchecktimer = 3f;
				chekhaincheck = false;
				StopLeaves ();
			}
		}

		// Radii are 20 units for the FierceMode window, 10 for GorillaThirdButton and 5 for
		// AttackMode. For example, a leaf 8 units away scores under the first two but not under
		// AttackMode.
		for (int i=0; i < leaves.Length; i++) {
			distances [i] = Vector3.Distance (gameObject.transform.position, leaves [i].transform.position);
			bool wasLit = leaves [i].activeSelf;

			if (check) {
				if (distances [i] < 20f) {
					leaves [i].SetActive (true);
				}
			}
			if (chekhaincheck) {
				if(distances[i]<10f)
				{
					leaves[i].SetActive(true);
				}
			}
			if (mukaycheck) {
				if (distances [i] < 5f) {
					leaves [i].SetActive (true);
				}
			}
			// A leaf that an attack turns on scores one point; it scores again only once StopLeaves
			// has turned it off.
			if (!wasLit && leaves [i].activeSelf) levelscore++;
		}
		
        // Pressing again during a delay only sets the flag again and the countdown continues, so
        // repeated presses do not extend the delay.
        if (mukaybool==true)
        {
            if (mukaytimer >= 0f)
            {
                mukaytimer = mukaytimer - Time.deltaTime;
            }
            if (mukaytimer <= 0f)
            {
                mukaytimer = 1f;
                mukaybool = false;
                Handheld.Vibrate();
                mukaycheck = true;
            }
        }

        if (chekhainbool == true)
        {
            if (chekhaintimer >= 0f)
            { 
                chekhaintimer = chekhaintimer - Time.deltaTime;
            }
            if (chekhaintimer <= 0f)
            {
                chekhaintimer = 1.6f;
                chekhainbool = false;
                Handheld.Vibrate();
                chekhaincheck = true;
                GsoundCheekh.GetComponent<AudioSource>().Play();
            }
        }


        if (fierceModeBoolOthers == true)
        {
            if (fierceModeFloatothers >= 0f)
            {
                fierceModeFloatothers = fierceModeFloatothers - Time.deltaTime;
            }
            if (fierceModeFloatothers <= 0f)
            {
                fierceModeFloatothers = 1.3f;
                fierceModeBoolOthers = false;
                
                // The mark spawns at markPoint and is destroyed after 5 seconds, regardless of the
                // scoring window.
                Destroy(Instantiate(fierceMark, markPoint.transform.position, Quaternion.identity), 5f);

                maincamera.GetComponent<Animation>().Play("CameraShakeAnimation");
                Handheld.Vibrate();
				check=true;
            }
        }
        
        // Idle plays only when nothing else is playing, and joystick input below overrides it in
        // the same frame.
        if (GetComponent<Animation>().isPlaying == false)
        {
            GetComponent<Animation>().Play("Fight Idle");
        }
        
        if ((InputManager.GetAxis("Joystick", "Vertical")>0)){
            GetComponent<Animation>().Play("Walk");
        }else if ((InputManager.GetAxis("Joystick", "Vertical") < 0))
        {
            GetComponent<Animation>().Play("Walk Back");
        }
    }
    void FixedUpdate()
    {

        // Axis times speed is applied per physics step rather than scaled by time. Movement is
        // along local z, and rotation is in degrees about y.
        transform.Translate(0, 0, InputManager.GetAxis("Joystick", "Vertical") *transformspeed);
        
        transform.Rotate(0, InputManager.GetAxis("Joystick", "Horizontal")*rotationspeed, 0);

    }

    public void FierceMode()
    {
        GsoundGhussa.GetComponent<AudioSource>().Play();
        once = true;
        
        fierceModeBoolOthers = true;
        GetComponent<Animation>().Play("Attack Combo In Place");
    }

    public void AttackMode ()
    {
        GsoundMukay.GetComponent<AudioSource>().Play();

        mukaybool = true;
        GetComponent<Animation>().Play("Attack Boxing");
    }

    /// <summary>
    /// Switches off every leaf, including ones lit by another window that is still open.
    /// </summary>
    public void StopLeaves()
    {
        for (int i = 0; i < leaves.Length; i++)
        {
            leaves[i].SetActive(false);
        }
    }
    /// <summary>
    /// Unlike the other two attacks, this one plays its sound when its delay ends, not on press.
    /// </summary>
    public void GorillaThirdButton()
    {
       
        chekhainbool = true;
        GetComponent<Animation>().Play("Fight Idle 01");

    }


}
