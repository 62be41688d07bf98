// The driving scenes (Traffic, FreeRoam, CheckPoint) the host builds in code.
using UnityEngine;

namespace Host
{
	public static partial class Scenes
	{
		static void RegisterDriving() { }
	}
}
