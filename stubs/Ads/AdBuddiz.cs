// Stand-in for the AdBuddiz SDK (not available here): keys and caching calls that show nothing.
using System;

public static class AdBuddizBinding
{
	public static void SetAndroidPublisherKey(string publisherKey)
	{
	}

	public static void SetIOSPublisherKey(string publisherKey)
	{
	}

	public static void CacheAds()
	{
	}

	public static class RewardedVideo
	{
		public static void Fetch()
		{
		}
	}
}

public static class AdBuddizManager
{
	public static event Action didHideAd;
}

public static class AdBuddizRewardedVideoManager
{
	public static event Action didComplete;
	public static event Action didFetch;
	public static event Action<string> didFail;
	public static event Action didNotComplete;
}
