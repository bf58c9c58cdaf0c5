// The start: a short console host that does the engine's part for the game's scripts. It builds the
// scenes, starts in scene 0 as a player build does, then reads one command a line from standard
// input (see README.md) until the input ends or the application quits.
using System;
using System.Globalization;
using System.Linq;
using TouchControlsKit;
using UnityEngine;

static class Program
{
	static void Main ()
	{
		// Both the thread's culture and the default for new threads are set to invariant, so
		// int.Parse, float printing in Show (time scale, pitch) and any parsing in the scripts use
		// a dot whatever the machine's locale is.
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		// Scenes must be registered before Engine.Load, which looks up scenes[index] and throws
		// KeyNotFoundException for an index with no builder.
		Scenes.Register ();
		Engine.Load (0);
		string line;
		// Engine.quit is checked before each read, so once Application.Quit has run no further
		// line is consumed; a null from ReadLine means standard input has ended.
		while (!Engine.quit && (line = Console.ReadLine ()) != null)
		{
			// A bad command prints one error line and the loop goes on. Examples are a missing
			// word (IndexOutOfRangeException), an unparsable number, an unknown key name, no
			// object of that name or an unregistered scene.
			try { Host.Execute (line); }
			catch (Exception e)
			{
				Console.WriteLine ("error: " + e.Message);
			}
		}
	}
}

/// <summary>The host's commands: input, frames and what the scene shows.</summary>
public static class Host
{
	/// <summary>
	/// One simulated second is 60 frames of 1/60 s each, so "run 1" calls Engine.Frame 60 times.
	/// </summary>
	public const int framesPerSecond = 60;

	public static void Execute (string line)
	{
		// Empty entries are dropped, so repeated spaces between words are harmless and a blank
		// line does nothing.
		var w = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return;
		switch (w[0])
		{
			case "run":
				// The frame count is S * 60 rounded: "run 0.1" gives 6 frames and "run 4.4" gives
				// 264. A zero or negative S plays no frame.
				for (int i = (int)Math.Round (Number (w[1]) * framesPerSecond); i > 0; i--)
					Engine.Frame (1f / framesPerSecond);
				break;
			case "axis":
				// The value stays set until the same joystick and axis are set again.
				InputManager.SetAxis (w[1], w[2], Number (w[3]));
				break;
			case "touch":
				// Touches are replaced, not added, so at most one finger is down. "touch off"
				// lifts it, and only then is w[2] not read.
				Input.touches.Clear ();
				if (w[1] != "off") Input.touches.Add (new Touch { position = new Vector2 (Number (w[1]), Number (w[2])) });
				break;
			case "key":
				// The key only goes down on the next Engine.Frame, which moves pressed into down
				// and clears both. KeyCode has only Escape, so any other name throws.
				Input.pressed.Add (Enum.Parse<KeyCode> (w[1]));
				break;
			case "press":
				// Start runs first so that a freshly loaded scene's scripts are initialised before
				// a button method reaches them, as in a frame.
				Engine.StartAll ();
				var target = w[1].Split ('.');
				// The class is matched by its short type name across the scene's objects in list
				// order, and the first match wins. Templates are not searched, since they are not
				// in Engine.objects.
				var component = Engine.objects.SelectMany (o => o.GetComponents<Component> ()).FirstOrDefault (c => c.GetType ().Name == target[0]);
				if (component == null) Console.WriteLine ("no " + target[0] + " in this scene");
				else Engine.Invoke (component, target[1]);
				// A scene load requested by the button, such as one from Application.LoadLevel,
				// takes effect here, before the next command, rather than at the end of the next
				// frame.
				Engine.EndFrame ();
				break;
			case "hit":
				Engine.StartAll ();
				// Every MonoBehaviour on the first object with that name gets OnCollisionEnter
				// with an empty Collision. Engine.Invoke skips scripts without that method, and
				// First throws when no object has the name.
				foreach (var script in Engine.objects.First (o => o.name == w[1]).GetComponents<MonoBehaviour> ())
					Engine.Invoke (script, "OnCollisionEnter", new Collision ());
				break;
			case "load":
				// The scene is built at once, not deferred to the end of a frame, and its objects
				// replace the current ones.
				Engine.Load (int.Parse (w[1]));
				break;
			case "show":
				Show ();
				break;
			default:
				Console.WriteLine ("commands: run S, axis JOYSTICK AXIS VALUE, touch X Y, touch off, key KEY, press CLASS.METHOD, hit NAME, load N, show");
				break;
		}
	}

	static float Number (string text) { return float.Parse (text, CultureInfo.InvariantCulture); }

	static void Show ()
	{
		// The keys read are Level2 to Level32; Level1 is not listed.
		var unlocked = Enumerable.Range (2, 31).Where (n => PlayerPrefs.GetInt ("Level" + n) == 1).Select (n => " Level" + n);
		Console.WriteLine ("scene " + Application.loadedLevel + " " + Application.loadedLevelName + ", time scale " + Time.timeScale + ", unlocked:" + string.Concat (unlocked));
		foreach (var o in Engine.objects)
		{
			// Transform is skipped because its position and yaw are already printed on the
			// object's line.
			var parts = o.GetComponents<Component> ().Where (c => !(c is Transform)).Select (Describe);
			Console.WriteLine ("  " + o.name + (o.activeSelf ? "" : " off") + " at " + o.transform.position + " yaw " + o.transform.rotation.yaw.ToString ("0.#")
				+ string.Concat (parts.Select (p => ", " + p)));
		}
	}

	static string Describe (Component c)
	{
		switch (c)
		{
			case Animation a: return "animation " + (a.clip ?? "none") + (a.isPlaying ? " playing" : " still");
			case AudioSource s: return "audio " + (s.isPlaying ? "playing" : "stopped") + " pitch " + s.pitch;
			case UILabel l: return "label \"" + l.text + "\" " + (l.enabled ? "shown" : "hidden");
			case UISprite s: return "sprite " + (s.enabled ? "shown" : "hidden");
			case UIPanel p: return "panel alpha " + p.alpha.ToString ("0.##");
			case Camera k: return "camera rect " + k.rect + " size " + k.orthographicSize.ToString ("0.###");
			// Other components print their class name, with " disabled" added while enabled is
			// false.
			default: return c.GetType ().Name + (((Behaviour)c).enabled ? "" : " disabled");
		}
	}
}

/// <summary>
/// The game's scenes by build index, with the inspector fields wired: not Unity scene files, only
/// the objects that the scripts look up.
/// </summary>
public static class Scenes
{
	public static void Register ()
	{
		// Each builder runs again on every Load of its index, after Load has cleared the scene, so
		// each visit gets fresh objects with default field values.
		Engine.Register (0, "Loading", () => Make ("Loading").AddComponent<LoadingScript> ());
		// Only the level-select buttons' target here: enabled, its Update would end a scene that is no level.
		Engine.Register (1, "Menu", () => Make ("Menu").AddComponent<General> ().enabled = false);
		// FreeMode and all 32 levels share one builder. LevelN gets index N + 2, so Level1 is 3
		// and Level30 is 32.
		Engine.Register (2, "FreeMode", Level);
		for (int n = 1; n <= 32; n++)
			Engine.Register (n + 2, "Level" + n, Level);
		Engine.Register (35, "Sleigh", Sleigh);
	}

	static GameObject Make (string name, float x = 0, float y = 0, float z = 0, string tag = "Untagged")
	{
		var o = new GameObject (name) { tag = tag };
		o.transform.position = new Vector3 (x, y, z);
		return o;
	}

	/// <summary>An object outside the scene, as a prefab or a point of another model is.</summary>
	static GameObject Template (string name, float x, float y, float z)
	{
		// The object is taken out of the scene list, so Engine.Call never runs its scripts and tag
		// searches miss it, but Object.Instantiate can still copy it into the scene.
		var o = Make (name, x, y, z);
		Engine.objects.Remove (o);
		return o;
	}

	static GameObject Sound (string name, string tag = "Untagged")
	{
		// Only objects with a tag can be found by GameObject.FindGameObjectWithTag. Here only the
		// three gorilla sounds get one.
		var o = Make (name, tag: tag);
		o.AddComponent<AudioSource> ();
		return o;
	}

	static UIPanel Panel (string name, float alpha)
	{
		var o = Make (name);
		var panel = o.AddComponent<UIPanel> ();
		panel.alpha = alpha;
		// TweenAlpha fades through GetComponent<UIPanel> on its own object, so the panel and tween
		// must share one object. MainPanel starts at alpha 1 and the others start at 0.
		o.AddComponent<TweenAlpha> ();
		return panel;
	}

	/// <summary>FreeMode and Level1 to Level32.</summary>
	static void Level ()
	{
		var gorilla = Make ("Gorilla");
		gorilla.AddComponent<Animation> ();
		var control = gorilla.AddComponent<GorillaControl> ();
		control.transformspeed = 0.1f;
		control.rotationspeed = 2f;
		Sound ("Cheekh", "Gcheekh");
		Sound ("Ghussa", "Gghussa");
		Sound ("Mukay", "Gmukay");
		control.markPoint = Template ("MarkPoint", 0, 0, 2);
		control.fierceMark = Template ("FierceMark", 0, 0, 0);

		// The MainCamera tag is what makes Camera.main return this camera.
		var camera = Make ("Main Camera", 0, 5, -10, "MainCamera");
		camera.AddComponent<Camera> ();
		camera.AddComponent<Animation> ();
		camera.AddComponent<JoysticCamera> ().target = gorilla.transform;
		control.maincamera = camera;

		// Leaves object i is placed distances[i] units from the origin at an angle of i radians.
		// Leaves1 is at (0, 0, 3), because sin 0 = 0 and cos 0 = 1.
		float[] distances = { 3, 4, 7, 9, 12, 15, 18, 25, 30 };
		for (int i = 0; i < distances.Length; i++)
			Make ("Leaves" + (i + 1), distances[i] * (float)Math.Sin (i), 0, distances[i] * (float)Math.Cos (i), "LeavesParticle");

		var general = Make ("General").AddComponent<General> ();
		general.mainpanel = Panel ("MainPanel", 1);
		general.gameoverPanel = Panel ("GameOverPanel", 0);
		general.levelcompletePanel = Panel ("LevelCompletePanel", 0);
		general.quitgamePanel = Panel ("QuitPanel", 0);
		general.pausePanel = Panel ("PausePanel", 0);
		general.scoreLabel = Make ("ScoreLabel").AddComponent<UILabel> ();
		general.leveltimerLabel = Make ("TimerLabel").AddComponent<UILabel> ();
		general.starterlabel = Make ("StarterLabel").AddComponent<UILabel> ();
		// The starter label and sprite start hidden. GeneralTests expects them shown during a
		// level's first five seconds.
		general.starterlabel.enabled = false;
		general.startersprite = Make ("StarterSprite").AddComponent<UISprite> ();
		general.startersprite.enabled = false;

		var viewport = Make ("Viewport Camera");
		viewport.AddComponent<Camera> ();
		var fit = viewport.AddComponent<UIViewport> ();
		fit.topLeft = Make ("TopLeft", -4, 8, 0).transform;
		fit.bottomRight = Make ("BottomRight", 0, 6, 0).transform;
	}

	static void Sleigh ()
	{
		var sleigh = Make ("Sleigh").AddComponent<ControllerScript> ();
		sleigh.forwardspeed = 2f;
		sleigh.rotationspeed = 60f;
		sleigh.santaClaus = Sound ("SantaClaus");
		sleigh.santaSliegh = Sound ("SantaSleigh");
		// ToArray makes each stag once. Enumerating a lazy Select twice, in the foreach and by
		// index, would call Sound again and add duplicate objects to the scene.
		var stags = Enumerable.Range (1, 6).Select (i => Sound ("Stag" + i)).ToArray ();
		foreach (var stag in stags)
			stag.AddComponent<Animation> ();
		sleigh.stag1 = stags[0];
		sleigh.stag2 = stags[1];
		sleigh.stag3 = stags[2];
		sleigh.stag4 = stags[3];
		sleigh.stag5 = stags[4];
		sleigh.stag6 = stags[5];

		Make ("CameraRotate").AddComponent<CameraRotate> ();
		Make ("Finger", 0, 0, 10).AddComponent<FingerControl> ();
		// The sleigh scene's main camera carries only a Camera, ten units behind the origin.
		Make ("Main Camera", 0, 0, -10, "MainCamera").AddComponent<Camera> ();
	}
}
