// Stand-in for the on-screen joystick plugin: an axis reads the value that the host holds for it.
using System.Collections.Generic;

public static class ETCInput
{
	public static Dictionary<string, float> axes = new Dictionary<string, float> ();

	public static float GetAxis (string axisName)
	{
		float value;
		return axes.TryGetValue (axisName, out value) ? value : 0f;
	}
}
