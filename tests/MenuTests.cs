using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
	static UITank Card(string name)
	{
		return GameObject.Find(name).GetComponent<UITank>();
	}

	static bool Shown(string name)
	{
		return GameObject.Find(name) != null;
	}

	[Fact]
	public void CardsShowTheLevelSelectOpenTheShopFollowLevelUpsAndSaveTheTankForTheArena()
	{
		Play.Load("menu");
		Play.Run("wait 0.3");
		Assert.Equal("Level: 1", Card("TankMain").textLevl.text);
		// Tank1's card shows 99 while the main tank shows 1.
		Assert.Equal("Level: 99", Card("Tank1").textLevl.text);
		Play.Run("tap Tank1");
		Assert.True(Shown("PanelShop"));
		Assert.True(Card("TankMain").IsSelect);

		// Set before the wait so the Tank2 card counts as bought when tapped.
		PlayerPrefs.SetInt("Tank2BuyItem", 1);
		Play.Run("wait 0.3", "tap Tank2");
		Assert.True(Card("Tank2").IsSelect);
		Assert.False(Card("TankMain").IsSelect);
		Play.Run("tap TankMain");
		Assert.True(Card("TankMain").IsSelect);
		Assert.False(Card("Tank2").IsSelect);

		// 60 XP takes the main card from Level: 1 to Level: 4.
		AchievementsManager.AddXP(60);
		Assert.Equal("Level: 4", Card("TankMain").textLevl.text);
		Assert.True(Shown("Model 1"));

		Play.Run("tap Tank2");
		Host.Load("game");
		Play.Run("wait 0.1");
		// The tank selected in the menu is the one the arena spawns.
		Assert.Equal("Model 16", Game.instance.player.name);
	}

	[Fact]
	public void ShopBuysThroughTheStoreLevelsUpAndGivesGoldAfterAVideo()
	{
		Play.Load("menu");
		// An unpaid answer leaves Tank1 closed in the shop.
		Assert.Contains("Billing Tank1: unpaid", Play.Run("tap Tank1Shop", "wait 0.1", "tap BuyTank1", "wait 0.3"));
		Assert.True(Shown("Tank1Shop"));
		Assert.False(Shown("Tank1Open"));

		Billing.answerPaid = true;
		Play.Run("tap BuyTank2", "wait 0.3");
		Assert.True(Shown("Tank1Shop"));
		Assert.True(Shown("Tank2Open"));
		Assert.True(Shown("Model 16"));

		Play.Run("tap BuyLevelup");
		Assert.Equal(1, AchievementsManager.CurrentLvl);
		Assert.Equal(0, AchievementsManager.XP);
		Assert.Contains("rewarded", Play.Run("tap BuyADS"));
		Assert.Equal(100, AchievementsManager.Gold);

		// A reloaded menu leaves no handler of its destroyed cards on the static event.
		Host.Load("menu");
		Play.Run("wait 0.1");
		var onBuySuccess = (Delegate)typeof(Shop).GetField("onBuySuccess", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
		Assert.Equal(3, onBuySuccess.GetInvocationList().Length);
	}

	[Fact]
	public void SharingShowsTheMessageWithTheTankNumberAndSprite()
	{
		Play.Load("menu");
		Play.Run("wait 0.3", "tap TankMainShare");
		SharingUI sharing = SharingUI.Instance;
		Assert.Equal("My tank in the game Tanks.io : №1", sharing.textMessage.text);
		Assert.Same(GameObject.Find("Model 0").GetComponent<Image>().sprite, sharing.image.sprite);
		Assert.True(Shown("PanelSharing"));
	}

	[Fact]
	public void AdsShowABannerGoRoundTheNetworksAndStaySwitchedOffAcrossARestart()
	{
		Play.Load("menu");
		Assert.Equal("AdMob banner", Play.Run("wait 0.1"));
		AdsManager ads = AdsManager.Instance;
		// Each round asks twice but shows at most one ad: four networks in turn, nothing in the
		// fifth, AppLovin again in the sixth.
		string[] shown = Enumerable.Range(0, 6).Select(i => Play.Output(() =>
		{
			ads.ShowInterstitial();
			ads.ShowInterstitial();
			Host.Execute("wait 2.1");
		})).ToArray();
		Assert.Equal(new[] { "AppLovin interstitial", "Unity Ads interstitial", "AdMob interstitial", "StartApp interstitial", "", "AppLovin interstitial" }, shown);

		// Disabling for a day must survive the menu reload below; only re-enabling brings
		// interstitials back.
		ads.DisableAds(AdsManager.AdType.ALL, AdsManager.PeriodType.Day);
		Assert.Equal("", Play.Output(ads.ShowInterstitial));
		Assert.Equal("AdMob banner", Play.Output(() => ads.EnabledAds(AdsManager.AdType.Banner)));
		Host.Load("menu");
		Assert.Equal("", Play.Run("wait 2.1"));
		Assert.Equal("", Play.Output(AdsManager.Instance.ShowInterstitial));
		AdsManager.Instance.EnabledAds(AdsManager.AdType.Interstitial);
		Assert.Equal("AppLovin interstitial", Play.Output(AdsManager.Instance.ShowInterstitial));
	}

	[Fact]
	public void TheSpinnerTurnsUnpausesTheTimeScaleAndRestoresItWhenHidden()
	{
		Play.Load("menu");
		Play.Run("wait 0.1");
		Transform spinner = GameObject.Find("Spinner").transform;
		float before = spinner.eulerAngles.z;
		Time.timeScale = 0;
		Play.Run("wait 0.5");
		Assert.Equal(1, Time.timeScale);
		// 0.5 s turns the spinner by -84 degrees; Repeat wraps the expected angle into 0 to 360.
		Assert.Equal(Mathf.Repeat(before - 84, 360), spinner.eulerAngles.z, 1);

		// Showing the spinner forces the time scale to 1; hiding it restores the 0 it found.
		spinner.gameObject.SetActive(false);
		Time.timeScale = 0;
		spinner.gameObject.SetActive(true);
		Assert.Equal(1, Time.timeScale);
		spinner.gameObject.SetActive(false);
		Assert.Equal(0, Time.timeScale);
	}
}
