/*
 * Keeps one ad controller alive across scene loads and drives banner and interstitial ads through
 * UM_AdManager and Chartboost. Awake keeps the first instance, destroys later copies and
 * initializes UM_AdManager, while OnEnable subscribes the Chartboost callbacks. Start then creates
 * a bottom-centered banner, prepares and loads an interstitial, and shows the banner if it has
 * loaded. Interstitial requests are throttled by a static counter or routed to Chartboost when it
 * has one cached, and the callbacks log to the Unity console.
 */
using UnityEngine;

public class AdsManager : MonoBehaviour {

    private int bannerId1;
    private bool hasInterstitial;
    private bool showInterstitial = true;


    /// <summary>
    /// Static, so the throttle count is shared by every instance. From 0, calls one to four raise
    /// it to 4, and the fifth call shows the ad and resets it.
    /// </summary>
    public static int countAds = 0;
    public static AdsManager instance { get; private set; }

    void OnEnable()
    {
        SetupDelegates();
    }

    void Awake()
    {
        // The first instance wins. Any later copy, such as one in a reloaded scene, destroys its
        // own GameObject.
        if (instance != null)
        {
            Destroy(gameObject);
        }
        else
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }

        UM_AdManager.Init();

    }

    // Use this for initialization
    void Start () {

        initAds();

        initFullAds();

        loadFullAds();

        showAds();
    }   
  
    public void initAds()
    {
        bannerId1 = UM_AdManager.CreateAdBanner(TextAnchor.LowerCenter);
    }

    public void showAds()
    {
        // The banner is shown only if it has already loaded. If it has not loaded by Start, it
        // stays hidden until showAds is called again.
        if (UM_AdManager.IsBannerLoaded(bannerId1))
        {
            UM_AdManager.ShowBanner(bannerId1);
        }
    }

    public void hideAds()
    {
        if (UM_AdManager.IsBannerLoaded(bannerId1))
        {
            UM_AdManager.HideBanner(bannerId1);
        }
    }

    public void initFullAds()
    {
        UM_AdManager.StartInterstitialAd(); 
    }

    public void loadFullAds()
    {
        UM_AdManager.LoadInterstitialAd();
    }

    public void showFullAds()
    {
        if (countAds > 3)
        {
            UM_AdManager.ShowInterstitialAd();
            countAds = 0;

            // Restarting and reloading right after showing lets the next qualifying call find an
            // interstitial ready.
            initFullAds();
            loadFullAds();
        }
        else
        {
            countAds++;
        }
    }


    public void showRandomInterstitial() 
    {
        hasInterstitial = ChartboostSDK.Chartboost.hasInterstitial(ChartboostSDK.CBLocation.Default);
        // Falls back to UM_AdManager's interstitial when Chartboost has nothing cached at the
        // Default location.
        if (hasInterstitial == false)
        {
            UM_AdManager.ShowInterstitialAd();
        }
        else
        {
           showChartboostIterstitial();
        }
    }


    public void initChartboost()
    {
        ChartboostSDK.Chartboost.setAutoCacheAds(true);

        ChartboostSDK.Chartboost.setMediation(ChartboostSDK.CBMediation.AdMob, "1.0");
    }

    public void cacheChartboostIterstitial()
    {
        ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.Default);
    }

    public void showChartboostIterstitial()
    {
        ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.Default);
    }


    #region Delegate Setup and Implementation
    void SetupDelegates()
    {
        ChartboostSDK.Chartboost.didInitialize += didInitialize;
        ChartboostSDK.Chartboost.didFailToLoadInterstitial += didFailToLoadInterstitial;
        ChartboostSDK.Chartboost.didDismissInterstitial += didDismissInterstitial;
        ChartboostSDK.Chartboost.didCloseInterstitial += didCloseInterstitial;
        ChartboostSDK.Chartboost.didClickInterstitial += didClickInterstitial;
        ChartboostSDK.Chartboost.didCacheInterstitial += didCacheInterstitial;
        ChartboostSDK.Chartboost.shouldDisplayInterstitial += shouldDisplayInterstitial;
        ChartboostSDK.Chartboost.didDisplayInterstitial += didDisplayInterstitial;   
    }

    void didInitialize(bool status)
    {
        AddLog(string.Format("didInitialize: {0}", status));
    }

    void didFailToLoadInterstitial(ChartboostSDK.CBLocation location, ChartboostSDK.CBImpressionError error)
    {
        AddLog(string.Format("didFailToLoadInterstitial: {0} at location {1}", error, location));
    }

    void didDismissInterstitial(ChartboostSDK.CBLocation location)
    {
        AddLog("didDismissInterstitial: " + location);
    }

    void didCloseInterstitial(ChartboostSDK.CBLocation location)
    {
        AddLog("didCloseInterstitial: " + location);
      
    }


    void didClickInterstitial(ChartboostSDK.CBLocation location)
    {
        AddLog("didClickInterstitial: " + location);

    }

    void didCacheInterstitial(ChartboostSDK.CBLocation location)
    {
        AddLog("didCacheInterstitial: " + location);
    }

    bool shouldDisplayInterstitial(ChartboostSDK.CBLocation location)
    {
        AddLog("shouldDisplayInterstitial @" + location +" : "+ showInterstitial);
        // Returning false would stop Chartboost from displaying. Nothing in this class changes
        // showInterstitial from true.
        return showInterstitial;
    }


    void didDisplayInterstitial(ChartboostSDK.CBLocation location)
    {
        AddLog("didDisplayInterstitial: " + location);
        // Caching again after each display gives the next showRandomInterstitial call a Chartboost
        // ad to use.
        cacheChartboostIterstitial();
    }

  
    void AddLog(string text)
    {
        Debug.Log(text);
    }
   #endregion
}
