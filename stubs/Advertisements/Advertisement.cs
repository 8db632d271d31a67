// Stand-in for the ad service (not the real one), in the shape of Unity's UnityEngine.Advertisements, with only
// the members that AdManager calls: it is initialized at once, shows nothing, and an ad that is shown runs to
// its end at once and says so.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		static bool initialized;

		public static void Initialize(string gameId) => initialized = true;

		public static bool IsReady() => initialized;

		public static void Show(string placementId, ShowOptions showOptions) => showOptions.resultCallback(initialized ? ShowResult.Finished : ShowResult.Failed);
	}
}
