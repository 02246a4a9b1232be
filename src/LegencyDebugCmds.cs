/*
 * Registers the game's debug console commands when this component starts.
 */
using SF;
using Undying;
using UnityEngine;

public class LegencyDebugCmds : MonoBehaviour
{
	void Start()
	{
		DebugCmds.RegisterCmds();
	}
}
