// Small working replacement for the TouchControlsKit on-screen joysticks: each joystick's axes by
// name, as the host sets them.
using System.Collections.Generic;

namespace TouchControlsKit
{
	public static class InputManager
	{
		static readonly Dictionary<(string, string), float> axes = new Dictionary<(string, string), float> ();

		/// <summary>The value the joystick of that name holds on that axis, 0 where none is set.</summary>
		public static float GetAxis (string controllerName, string axisName)
		{
			return axes.TryGetValue ((controllerName, axisName), out float v) ? v : 0f;
		}

		public static void SetAxis (string controllerName, string axisName, float value)
		{
			axes[(controllerName, axisName)] = value;
		}
	}
}
