/*
 * UI button handlers that forward to Adman.instance, plus a Text counter that goes up each time
 * Adman raises OnGetReward while this component is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class AdmanButtons : MonoBehaviour {
    public Text reward;

    void OnEnable()
    {
        Adman.OnGetReward += GetReward;
    }

    void OnDisable()
    {
        Adman.OnGetReward -= GetReward;
    }

    void GetReward()
    {
        // The label must hold an integer; for example, "4" becomes "5".
        reward.text = (System.Convert.ToInt32(reward.text) + 1).ToString();
    }

    public void ShowBanner()
    {
        Adman.instance.ShowBanner();
    }

    public void HideBanner()
    {
        Adman.instance.HideBanner();
    }

    public void ShowInterstitial()
    {
        Adman.instance.ShowInterstitial();
    }

    public void ShowRewardedVideo()
    {
        Adman.instance.ShowRewardedAd();
    }
}
