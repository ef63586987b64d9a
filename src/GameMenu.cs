/*
 * Ends a round by showing the end panel, freezing time and showing an interstitial; Continue plays
 * a rewarded video whose completion hides the panel and raises OnReplaySuccess.
 */
using System;
using UnityEngine;

public class GameMenu : MonoBehaviour
{
	public static GameMenu Instance;
	public event Action OnReplaySuccess;
	public GameObject panelEnd;

	void Awake()
	{
		Instance = this;
	}

	public void OnEnd(bool isWin, int score, int kills, int place)
	{
		panelEnd.SetActive(true);
		Time.timeScale = 0;
		AdsManager.Instance.ShowInterstitial();
	}

	public void Continue_OnClick()
	{
		AdsManager.Instance.ShowRewardedVideo(OnRewardedVideoComplete);
	}

	void OnRewardedVideoComplete()
	{
		panelEnd.SetActive(false);
		if (OnReplaySuccess != null)
		{
			OnReplaySuccess();
		}
	}
}
