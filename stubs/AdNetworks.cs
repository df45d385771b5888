// Stand-ins for the ad network plug-ins (AdMob, Audience Network, AdsKraken), ad services:
// nothing is shown, each call is logged with the network and the object. Whether an ad is loaded
// is a public field that the scene or a test sets; AdsKraken's PreLoadAd makes it ready.
using UnityEngine;

public class AdmobManager : MonoBehaviour
{
    public bool interstitialIsLoaded;

    public void CreateBanner() => Debug.Log("AdMob (" + name + "): banner created");
    public void ShowBanner() => Debug.Log("AdMob (" + name + "): banner shown");
    public void HideBanner() => Debug.Log("AdMob (" + name + "): banner hidden");
    public void ShowInterstitial() => Debug.Log("AdMob (" + name + "): interstitial shown");
}

public class AudienceNetworkManager : MonoBehaviour
{
    public bool interstitialIsLoaded;

    public void LoadBanner() => Debug.Log("Audience Network (" + name + "): banner loaded");
    public void DestroyBanner() => Debug.Log("Audience Network (" + name + "): banner destroyed");
    public void ShowInterstitial() => Debug.Log("Audience Network (" + name + "): interstitial shown");
}

public class AudienceNetworkNative : MonoBehaviour
{
    public bool ready;

    public bool IsReady() => ready;
}

public class AdsKrakenManager : MonoBehaviour
{
    public bool ready;

    public void PreLoadAd()
    {
        ready = true;
        Debug.Log("AdsKraken (" + name + "): ad preloaded");
    }

    public bool IsReady() => ready;
    public void ShowInterstitial() => Debug.Log("AdsKraken (" + name + "): interstitial shown");
}
