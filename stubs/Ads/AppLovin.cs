// Stand-in for the AppLovin SDK (not available here): an ad is ready once loaded, used up when shown, and its
// events go by SendMessage to the listener GameObject.
using UnityEngine;

public static class AppLovin
{
	static string listener;
	static bool interstitialLoaded;
	static bool rewardedLoaded;

	public static void InitializeSdk()
	{
	}

	public static void SetUnityAdListener(string gameObjectName)
	{
		listener = gameObjectName;
	}

	public static void PreloadInterstitial()
	{
		interstitialLoaded = true;
	}

	public static bool HasPreloadedInterstitial()
	{
		return interstitialLoaded;
	}

	public static void ShowInterstitial()
	{
		interstitialLoaded = false;
		Show("interstitial", "DISPLAYEDINTER", "HIDDENINTER");
	}

	public static void LoadRewardedInterstitial()
	{
		rewardedLoaded = true;
	}

	public static bool IsIncentInterstitialReady()
	{
		return rewardedLoaded;
	}

	public static void ShowRewardedInterstitial()
	{
		rewardedLoaded = false;
		Show("rewarded video", "REWARDAPPROVEDINFO", "HIDDENREWARDED");
	}

	static void Show(string kind, params string[] events)
	{
		Debug.Log("AppLovin " + kind);
		foreach (string ev in events)
		{
			GameObject.Find(listener).SendMessage("onAppLovinEventReceived", ev);
		}
	}
}
