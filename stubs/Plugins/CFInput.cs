// Stand-in for the touch controls plug-in: its buttons are the engine's input buttons.
using UnityEngine;

public static class CFInput
{
	public static bool GetButtonDown(string buttonName) {
		return Input.GetButtonDown(buttonName);
	}
}
