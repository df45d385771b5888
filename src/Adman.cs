/*
 * Coordinates several ad network managers. When AdmanReader raises OnRead, Initialize gathers the
 * managers, sets up the configured banner, preloads an interstitial and optionally loads
 * nextScene. Banner calls go to the single network in androidBanner. Interstitials walk the
 * androidMediation list and show the first network that is ready. The shared waiterFlag is cleared
 * whenever an interstitial shows and is set again after AdmanReader.instance.time seconds.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Adman : MonoBehaviour
{

    public delegate void EventHandler();
    /// <summary>
    /// Raised only through CastGetReward; with no subscribers that call does nothing.
    /// </summary>
    public static event EventHandler OnGetReward;
    public delegate void EventHandlerString(string s);
    public static event EventHandlerString OnSendMsg;

    public static Adman instance;
    public string nextScene;

    /// <summary>
    /// Gate for ShowInterstitial: false before Initialize runs, and false from each WaitTime call
    /// until ActiveWaiterFlag runs.
    /// </summary>
    private bool waiterFlag;

    private AdmobManager admobManager;

    private AudienceNetworkManager audienceNetworkManager_fillRate;
    private AudienceNetworkManager audienceNetworkManager_eCPM;

    private UnityAdsManager unityAdsManager;

    private AdsKrakenManager adsKrakenManager;

    public bool autoShowBanner = true;
    public bool loadNextScene = true;

    public static void CastGetReward()
    {
        if (OnGetReward != null)
            OnGetReward();
    }

    public static void SendMsg(string text)
    {
        if (OnSendMsg != null)
            OnSendMsg(text);
    }

    /// <summary>
    /// Initialize runs only if OnRead is raised while this component is enabled; a read that
    /// finishes while it is disabled is missed.
    /// </summary>
    void OnEnable()
    {
        AdmanReader.OnRead += Initialize;
    }

    void OnDisable()
    {
        AdmanReader.OnRead -= Initialize;
    }

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        DontDestroyOnLoad(this.gameObject);
    }

    void Initialize()
    {
        admobManager = this.gameObject.GetComponentInChildren<AdmobManager>();
        unityAdsManager = this.gameObject.GetComponentInChildren<UnityAdsManager>();
        adsKrakenManager = this.gameObject.GetComponentInChildren<AdsKrakenManager>();
        // These two are found by exact GameObject name anywhere in the loaded scenes, not among
        // children. If either name is missing, Find returns null and the GetComponent call throws.
        audienceNetworkManager_fillRate = GameObject.Find("AudienceNetworkManager_FillRate").GetComponent<AudienceNetworkManager>();
        audienceNetworkManager_eCPM = GameObject.Find("AudienceNetworkManager_eCPM").GetComponent<AudienceNetworkManager>();

        InitBanner(GetCurrentBannerNetwork());
        adsKrakenManager.PreLoadAd();

        SendMsg("Starting the game...");

        // Starts the cooldown at launch, so no interstitial can show until
        // AdmanReader.instance.time seconds after initialization.
        WaitTime();

        if (loadNextScene == true)
            SceneManager.LoadScene(nextScene);
    }

    void WaitTime()
    {
        waiterFlag = false;
        // Invoke finds the method by its name, so renaming ActiveWaiterFlag stops the flag from
        // ever being set again.
        Invoke("ActiveWaiterFlag", AdmanReader.instance.time);
    }

    void ActiveWaiterFlag()
    {
        waiterFlag = true;
    }

    void InitBanner(AdmanReader.networks network)
    {
        // Only AdMob creates its banner here; both Audience Network variants create theirs later,
        // through LoadBanner in ShowBanner. The two-second delay applies to all three handled
        // networks.
        switch (network)
        {
            case AdmanReader.networks.admob:
                admobManager.CreateBanner();
                if (autoShowBanner)
                    Invoke("ShowBanner", 2);
                break;
            case AdmanReader.networks.audienceNetwork_fillRate:
                if (autoShowBanner)
                    Invoke("ShowBanner", 2);
                break;
            case AdmanReader.networks.audienceNetwork_eCPM:
                if (autoShowBanner)
                    Invoke("ShowBanner", 2);
                break;
            default:
                Debug.Log("No banner");
                break;
        }
    }

    public void ShowBanner()
    {
        switch (GetCurrentBannerNetwork())
        {
            case AdmanReader.networks.admob:
                admobManager.ShowBanner();
                break;
            case AdmanReader.networks.audienceNetwork_fillRate:
                audienceNetworkManager_fillRate.LoadBanner();
                break;
            case AdmanReader.networks.audienceNetwork_eCPM:
                audienceNetworkManager_eCPM.LoadBanner();
                break;
            default:
                Debug.Log("No banner");
                break;
        }
    }

    public void HideBanner()
    {
        switch (GetCurrentBannerNetwork())
        {
            case AdmanReader.networks.admob:
                admobManager.HideBanner();
                break;
            case AdmanReader.networks.audienceNetwork_fillRate:
                // Audience Network banners are destroyed rather than hidden, so the next
                // ShowBanner loads a new one.
                audienceNetworkManager_fillRate.DestroyBanner();
                break;
            case AdmanReader.networks.audienceNetwork_eCPM:
                audienceNetworkManager_eCPM.DestroyBanner();
                break;
            default:
                Debug.Log("No banner");
                break;
        }
    }

    AdmanReader.networks GetCurrentBannerNetwork()
    {
        return AdmanReader.instance.androidBanner;
    }

    public void ShowInterstitial()
    {
        if (!waiterFlag)
            return;

        // Example: with a list of unityAds then admob, suppose Unity Ads is not ready but AdMob
        // has an interstitial loaded. AdMob shows, the loop stops, and the flag is cleared for
        // another cooldown.
        LoopMediation(AdmanReader.instance.androidMediation);
    }

    void LoopMediation(List<AdmanReader.networks> mediationList)
    {
        // List order is priority. An empty list, or one where no network is ready, shows nothing
        // and leaves the cooldown untouched.
        for (int i = 0; i < mediationList.Count; i++)
        {
            if (ShowNetwork(mediationList[i]))
                break;
        }
    }

    bool ShowNetwork(AdmanReader.networks network)
    {
        bool isReady = false;

        switch (network)
        {
            case AdmanReader.networks.admob:
                if (admobManager.interstitialIsLoaded)
                {
                    isReady = true;
                    admobManager.ShowInterstitial();
                }
                break;
            case AdmanReader.networks.audienceNetwork_eCPM:
                if (audienceNetworkManager_eCPM.interstitialIsLoaded)
                {
                    isReady = true;
                    audienceNetworkManager_eCPM.ShowInterstitial();
                }
                break;
            case AdmanReader.networks.audienceNetwork_fillRate:
                if (audienceNetworkManager_fillRate.interstitialIsLoaded)
                {
                    isReady = true;
                    audienceNetworkManager_fillRate.ShowInterstitial();
                }
                break;
            case AdmanReader.networks.unityAds:
                if (unityAdsManager.IsReady())
                {
                    isReady = true;
                    unityAdsManager.ShowSimpleAd();
                }
                break;
            // Every network value not matched above is served by adsKrakenManager.
            default:
                if (adsKrakenManager.IsReady())
                {
                    isReady = true;
                    adsKrakenManager.ShowInterstitial();
                }
                break;
        }

        if (isReady)
            WaitTime();

        return isReady;
    }

    /// <summary>
    /// Readiness reflects Unity Ads only; no other network serves rewarded ads here.
    /// </summary>
    public bool CheckRewardedAdIsReady()
    {
        if (unityAdsManager.IsReady())
            return true;
        else
            return false;
    }

    public void ShowRewardedAd()
    {
        // When Unity Ads is not ready, the request is dropped silently, so callers can check
        // CheckRewardedAdIsReady first.
        if (unityAdsManager.IsReady())
            unityAdsManager.ShowRewardedAd();
    }
}
