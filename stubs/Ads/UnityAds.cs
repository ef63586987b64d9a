// Stand-in for the Unity Ads SDK (not available here): a video is ready once initialised and always finishes.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult
	{
		Failed,
		Skipped,
		Finished
	}

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		static bool initialized;

		public static void Initialize(string gameId)
		{
			initialized = true;
		}

		public static bool IsReady()
		{
			return initialized;
		}

		public static void Show(string placementId, ShowOptions options)
		{
			Debug.Log("Unity Ads " + (placementId ?? "interstitial"));
			options.resultCallback?.Invoke(ShowResult.Finished);
		}
	}
}
