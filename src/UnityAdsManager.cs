/*
 * Thin layer over Unity Ads: a plain ad is shown only if the default placement is ready, and a
 * rewarded one only if the rewardedVideo placement is; otherwise the calls only log.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAdsManager : MonoBehaviour 
{

    public bool IsReady()
    {
        return Advertisement.IsReady();
    }

    public void ShowSimpleAd() 
    {
        Debug.Log("Simple ADs");
        if (Advertisement.IsReady())
        {
            Advertisement.Show();
        }
    }

    public void ShowRewardedAd()
    {
        Debug.Log("Rewarded ADs");
        if (Advertisement.IsReady("rewardedVideo"))
        {
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);
        }
    }

    void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            // Only a fully watched ad calls Adman.CastGetReward; skipped and failed results are
            // only logged.
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
                Adman.CastGetReward();
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }
}
