// Stand-in for the Prime31 game-services and billing plug-ins. Sign-in keeps a local flag; the
// billing stand-in answers every purchase unpaid and unlocks nothing.
using UnityEngine;

namespace Prime31
{
	public static class PlayGameServices
	{
		static bool ms_signedIn;
		public static bool isSignedIn() { return ms_signedIn; }
		public static void authenticate() { ms_signedIn = true; Debug.Log("[game services] signed in"); }
		public static void signOut() { ms_signedIn = false; Debug.Log("[game services] signed out"); }
	}

	public static class GoogleIAB
	{
		public static void purchaseProduct(string sku) { Debug.Log("[billing] purchase of " + sku + " refused: not paid"); }
	}
}

namespace Prime31.P31RestKit { }
