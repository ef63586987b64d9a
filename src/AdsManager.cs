using System;
using UnityEngine.Advertisements;
using GoogleMobileAds.Api;
using GoogleMobileAds;
using StartApp;
using UnityEngine;

public class AdsManager : MonoBehaviour
{
    public string AdbuddizIdANDROID;
    public string AdbuddizIdIOS;
    public string AdMobBannerIdANDROID;
    public string AdMobInterstitialIdANDROID;
    public string AdMobBannerIdIOS;
    public string AdMobInterstitialIdIOS;
    public string UnityAdsIdANDROID;
    public string UnityAdsIdIOS;

    [HideInInspector]
    public bool exitAds = false;
    
    BannerView bannerView;
    InterstitialAd interstitial;
    public bool showAds = true;
    private float delay = 2.0f;
    private float maxDelay = 2.0f;
    private bool admobInterShown;
    private bool unityadsInterShown;
    private bool adbuddizInterShown;

    private bool applovingInterShown;
    private bool startappShown;

    string keyDisableTimeBanner = "AdsManager_DisableAd_Time_Banner";
    string keyDisableTimeInter = "AdsManager_DisableAd_Time_Inter";

    public delegate void RewardedVideoDelegate();
    private RewardedVideoDelegate rewarededVideoComplete;

    public static AdsManager Instance { get; set; }

    void Awake()
    {
        if (Instance == null)
        {
            DontDestroyOnLoad(gameObject);
            Instance = this;

            if (Application.isEditor)
            {
                showAds = false;
                enabled = false;
                return;
            }
        }
        else
        {
            Destroy(this);
        }
    }

    // Use this for initialization
    void Start()
    {
        AdbuddizIdANDROID = string.Empty;
        UnityAdsIdANDROID = "UNITY_ADS_ANDROID_GAME_ID";
        AdMobBannerIdANDROID = "ADMOB_ANDROID_BANNER_UNIT_ID";
        AdMobInterstitialIdANDROID = "ADMOB_ANDROID_INTERSTITIAL_UNIT_ID";
        AdbuddizIdIOS = "ADBUDDIZ_IOS_PUBLISHER_KEY";
        UnityAdsIdIOS = "UNITY_ADS_IOS_GAME_ID";
        AdMobBannerIdIOS = "ADMOB_IOS_BANNER_UNIT_ID";
        AdMobInterstitialIdIOS = "ADMOB_IOS_INTERSTITIAL_UNIT_ID";
        showAds = true;
        enabled = true;

        AppLovin.InitializeSdk();
        AppLovin.SetUnityAdListener("Main Camera");

        // Initialize banner and interstitial ad feeds, if available
        AppLovin.PreloadInterstitial();

        // Initialize incentivized ad feed, if available
        AppLovin.LoadRewardedInterstitial();

        // Init startapp
        StartAppWrapper.init();

        // Load an Ad
        StartAppWrapper.loadAd();

        TimeSpan bannerTimeLeft = LoadTimeDisableAds(keyDisableTimeBanner) - DateTime.Now;
        if (bannerTimeLeft.TotalSeconds < 10)
        { 
            RequestAdMobBanner();
        }

        TimeSpan interTimeLeft =  LoadTimeDisableAds(keyDisableTimeInter) - DateTime.Now;
        if (interTimeLeft.TotalSeconds >= 10)
        {
            showAds = false;
        }

        RequestAdmobInter();

        AdBuddizBinding.SetAndroidPublisherKey(AdbuddizIdANDROID);
        AdBuddizBinding.SetIOSPublisherKey(AdbuddizIdIOS);
        AdBuddizBinding.RewardedVideo.Fetch();
        AdBuddizBinding.CacheAds();


        string unityads = string.Empty;
#if UNITY_IPHONE
		unityads = UnityAdsIdIOS;
#else
        unityads = UnityAdsIdANDROID;
#endif

        Advertisement.Initialize(unityads);

    }

    public enum AdType
    {
        Banner,
        Interstitial,
        ALL
    }

    public enum PeriodType
    {
        Session,
        Day,
        Week,
        Forever,
        Custom
    }

    public void EnabledAds(AdType adTypes = AdType.Banner)
    {
        switch(adTypes)
        {
            case AdType.Banner:
                SetEnableBanner();
                break;
            case AdType.Interstitial:
                SetEnableInterstitial();
                break;
            case AdType.ALL:
                SetEnableBanner();
                SetEnableInterstitial();
                break;
        }
    }

    public void DisableAds(AdType adTypes = AdType.Banner, PeriodType periodType = PeriodType.Session, TimeSpan customPeriod = new TimeSpan())
    {
        TimeSpan period = new TimeSpan();
        switch(periodType)
        {
            case PeriodType.Custom:
                period = new TimeSpan(0, 0, (int)customPeriod.TotalSeconds);
                break;
            case PeriodType.Session:
                period = new TimeSpan(0);
                break;
            case PeriodType.Day:
                period = new TimeSpan(1, 0, 0, 0);
                break;
            case PeriodType.Week:
                period = new TimeSpan(7, 0, 0, 0);
                break;
            case PeriodType.Forever:
                period = new TimeSpan(730 ,0 ,0 ,0 ,0);
                break;
        }

        switch (adTypes)
        {
            case AdType.Banner:
                SetDisableBanner(period);
                break;
            case AdType.Interstitial:
                SetDisableInterstitial(period);
                break;
            case AdType.ALL:
                SetDisableBanner(period);
                SetDisableInterstitial(period);
                break;
        }
    }
    


    void SetEnableBanner()
    {
        if(bannerView != null)
        {
            bannerView.Show();
        }
    }

    void SetEnableInterstitial()
    {
        showAds = true;
    }

    void SetDisableBanner(TimeSpan customPeriod = new TimeSpan())
    {
        if (bannerView != null)
        {
            bannerView.Hide();
        }

        SaveTimeDisableAds(keyDisableTimeBanner, DateTime.Now.Add(customPeriod));
    }

    void SetDisableInterstitial(TimeSpan customPeriod = new TimeSpan())
    {
        showAds = false;

        SaveTimeDisableAds(keyDisableTimeInter, DateTime.Now.Add(customPeriod));
    }
    

    void SaveTimeDisableAds(string key, DateTime endTime)
    {
        PlayerPrefs.SetString(key, endTime.ToString());
        PlayerPrefs.Save();
    }

    DateTime LoadTimeDisableAds(string key)
    {
        return DateTime.Parse(PlayerPrefs.GetString(key, DateTime.Now.ToString()));
    }

    public void ShowInterstitial()
    {
        if (!showAds)
            return;
        if (delay < maxDelay)
            return;
        delay = 0.0f;

        if (!applovingInterShown)
        {
            applovingInterShown = true;
            if (AppLovin.HasPreloadedInterstitial())
            {
                AppLovin.ShowInterstitial();
                return;
            }
        }
        if (!unityadsInterShown)
        {
            unityadsInterShown = true;
            if (Advertisement.IsReady())
            {
                ShowOptions options = new ShowOptions();
                options.resultCallback = UnityAdsComplete;
                Advertisement.Show(null, options);
                return;
            }
        }

        if (!admobInterShown)
        {
            admobInterShown = true;
            if (interstitial.IsLoaded())
            {
                interstitial.Show();
                RequestAdmobInter();
                return;
            }
            else
                RequestAdmobInter();
        }
        if (!startappShown)
        {
            startappShown = true;
            StartAppWrapper.showAd();

            // Load an Ad
            StartAppWrapper.loadAd();
            return;
        }

        admobInterShown = false;
        unityadsInterShown = false;
        adbuddizInterShown = false;
        applovingInterShown = false;
        startappShown = false;

    }

    public void ShowRewardedVideo(RewardedVideoDelegate complete)
    {
        rewarededVideoComplete = complete;


        if (AppLovin.IsIncentInterstitialReady())
        {
            AppLovin.ShowRewardedInterstitial();
        }
        else if (Advertisement.IsReady())
        {
            ShowOptions options = new ShowOptions();
            options.resultCallback = UnityAdsRewardedComplete;
            Advertisement.Show("rewardedVideoZone", options);
        }
    }

    void Update()
    {
        if (!showAds)
            return;

        delay += Time.deltaTime;
    }

    private void RequestAdMobBanner()
    {

        string idAdMob = string.Empty;
#if UNITY_ANDROID
        idAdMob = AdMobBannerIdANDROID;
#elif UNITY_IPHONE
		idAdMob = AdMobBannerIdIOS;
#else
		idAdMob = AdMobBannerIdANDROID;
#endif


        // Create a banner at the bottom of the screen.
        bannerView = new BannerView(idAdMob, AdSize.Banner, AdPosition.Bottom);

        // Load a banner ad.
        bannerView.LoadAd(createAdRequest());
    }

    private void RequestAdmobInter()
    {
        string idAdMob = string.Empty;
#if UNITY_ANDROID
        idAdMob = AdMobInterstitialIdANDROID;
#elif UNITY_IPHONE
		idAdMob = AdMobInterstitialIdIOS;
#else
		idAdMob = AdMobInterstitialIdANDROID;
#endif
        // Create an interstitial.
        interstitial = new InterstitialAd(idAdMob);

        // Register for ad events.
        interstitial.OnAdClosed += HandleInterstitialClosed;

        // Load an interstitial ad.
        interstitial.LoadAd(createAdRequest());
    }

    // Returns an ad request with custom ad targeting.
    private AdRequest createAdRequest()
    {
        return new AdRequest.Builder()
                .Build();
    }

    void OnEnable()
    {
        AdBuddizManager.didHideAd += DidHideAd;
        AdBuddizRewardedVideoManager.didComplete += DidComplete;
        AdBuddizRewardedVideoManager.didFetch += DidFetch;
        AdBuddizRewardedVideoManager.didFail += DidFail;
        AdBuddizRewardedVideoManager.didNotComplete += DidNotComplete;
    }

    void OnDisable()
    {
        AdBuddizManager.didHideAd -= DidHideAd;
        AdBuddizRewardedVideoManager.didComplete -= DidComplete;
        AdBuddizRewardedVideoManager.didFetch -= DidFetch;
        AdBuddizRewardedVideoManager.didFail -= DidFail;
        AdBuddizRewardedVideoManager.didNotComplete -= DidNotComplete;
    }

    private void onAppLovinEventReceived(string ev)
    {
        if (ev.Contains("DISPLAYEDINTER"))
        {
        }
        else if (ev.Contains("HIDDENINTER"))
        {
            // If you're using PreloadInterstitial/HasPreloadedInterstitial, make a preload call here.
            AppLovin.PreloadInterstitial();
        }
        else if (ev.Contains("LOADEDINTER") || string.Equals(ev, "LOADINTERFAILED"))
        {
        }
        else if (ev.Contains("REWARDAPPROVEDINFO"))
        {
            DidComplete();
        }
        else if (ev.Contains("LOADEDREWARDED") || ev.Contains("LOADREWARDEDFAILED"))
        {
        }
        else if (ev.Contains("HIDDENREWARDED"))
        {
            AppLovin.LoadRewardedInterstitial();
        }
    }

    private void onAdStartedEvent()
    {
        Debug.Log("onAdStartedEvent");
    }
    private void onAdEndedEvent()
    {
        Debug.Log("onAdEndedEvent");
        if (exitAds)
            Application.Quit();
    }

    private void onAdViewedEvent(double watched, double length)
    {
        Debug.Log("onAdViewedEvent. watched: " + watched + ", length: " + length);
    }

    private void onCachedAdAvailableEvent()
    {

        Debug.Log("onCachedAdAvailableEvent");
    }

    // ADMOB Handlers
    public void HandleInterstitialClosed(object sender, System.EventArgs args)
    {
        if (exitAds)
            Application.Quit();
    }

    // Callbacks hide
    void DidHideAd()
    {
        if (exitAds)
            Application.Quit();
    }

    void DidFetch()
    {
    }

    // Callbacks rewarded
    void DidFail(string adBuddizRewardedVideo)
    {
        rewarededVideoComplete = null;
    }
    void DidNotComplete()
    {
        rewarededVideoComplete = null;
    }

    void DidComplete()
    {
        if (rewarededVideoComplete != null)
        {
            RewardedVideoDelegate rewarded = rewarededVideoComplete;
            rewarededVideoComplete = null;
            rewarded();
        }
    }

    private void UnityAdsRewardedComplete(ShowResult result)
    {
        if (result == ShowResult.Finished)
        {
            DidComplete();
        }
    }

    private void UnityAdsComplete(ShowResult result)
    {
        if (exitAds)
            Application.Quit();
    }
}
