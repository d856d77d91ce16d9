// Stand-in for the ad service: it says that an interstitial ad was asked for and shows none.
using System.Collections.Generic;
using UnityEngine;

public class AdmobAdAndroid
{
    static readonly AdmobAdAndroid instance = new AdmobAdAndroid();

    public static AdmobAdAndroid Instance() => instance;

    public void LoadInterstitialAd(bool isTest, Dictionary<string, string> extras, int type) =>
        Debug.Log("interstitial ad asked for (none shown)");
}
