// Stand-in for the Facebook SDK for Unity, a service that can't be reached here: Init initialises at
// once, and the events that the app logs are printed and kept in FB.log.
using UnityEngine;

namespace Facebook.Unity
{
	public static class FB
	{
		public static bool IsInitialized;
		// Called by the SDK when its overlay covers the game (false) and leaves it (true).
		public static Action<bool> onHideUnity;
		public static readonly List<string> log = new List<string>();

		static void Record(string what)
		{
			Debug.Log("Facebook: " + what);
			log.Add(what);
		}

		public static void Init(Action onInitComplete, Action<bool> onHideUnity)
		{
			IsInitialized = true;
			FB.onHideUnity = onHideUnity;
			onInitComplete();
		}

		public static void ActivateApp()
		{
			Record("ActivateApp");
		}

		public static void LogAppEvent(string logEvent, float valueToSum)
		{
			Record("LogAppEvent " + logEvent + " " + valueToSum);
		}
	}
}
