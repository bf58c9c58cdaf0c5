using System;
using System.IO;
using System.Linq;
using TouchControlsKit;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Plays the example's scenes through its commands, as a fresh host would: time running, sticks
/// centred, no finger down; what the scripts print is kept in output.
/// </summary>
public abstract class Play
{
	protected readonly StringWriter output = new StringWriter ();

	static Play () { Scenes.Register (); }

	protected Play ()
	{
		Console.SetOut (output);
		Time.timeScale = 1f;
		foreach (var stick in new[] { "Joystick", "Camera", "JoystickLeft", "JoystickRight" })
		{
			InputManager.SetAxis (stick, "Horizontal", 0);
			InputManager.SetAxis (stick, "Vertical", 0);
		}
		Input.touches.Clear ();
	}

	protected static void Do (params string[] commands)
	{
		foreach (var command in commands) Host.Execute (command);
	}

	protected static GameObject Find (string name) { return Engine.objects.First (o => o.name == name); }

	protected static T Get<T> (string name) { return Find (name).GetComponent<T> (); }

	protected static string Label (string name) { return Get<UILabel> (name).text; }

	protected static float Alpha (string name) { return Get<UIPanel> (name).alpha; }

	protected int Count (string line) { return output.ToString ().Split ('\n').Count (l => l.Trim () == line); }

	protected static int LitLeaves () { return Engine.objects.Count (o => o.tag == "LeavesParticle" && o.activeSelf); }
}
