// Stand-in for Control Freak's CFInput (an asset-store package): with no touch controls here, it hands
// on to the engine's Input.
using UnityEngine;

public static class CFInput
{
	public static bool GetKeyDown(KeyCode key)
	{
		return Input.GetKeyDown(key);
	}
}
