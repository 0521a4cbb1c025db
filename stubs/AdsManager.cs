// Stand-in for the ad service: it shows no ads, it only says which was asked for, and a rewarded
// video grants nothing.
using UnityEngine;

public class AdsManager : MonoBehaviour
{
    public static AdsManager instance;

    void Awake()
    {
        instance = this;
    }

    public void ShowThisSceneAds(int slot)
    {
        print("Ads: slot " + slot + " asked for");
    }

    public void ShowRewardedVideo()
    {
        print("Ads: no rewarded video available; nothing granted");
    }
}
