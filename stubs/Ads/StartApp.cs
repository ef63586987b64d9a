// Stand-in for the StartApp SDK (not available here): showing an ad writes its line.
using UnityEngine;

namespace StartApp
{
	public static class StartAppWrapper
	{
		public static void init()
		{
		}

		public static void loadAd()
		{
		}

		public static void showAd()
		{
			Debug.Log("StartApp interstitial");
		}
	}
}
