// Stand-in for the AdMobPlugin asset, an ad service that is not rebuilt here: the banner calls
// keep its state, an interstitial is loaded as soon as it is requested, and showing one prints a
// line.
using System;
using UnityEngine;

public class AdMobPlugin : MonoBehaviour
{
    public enum AdSize { SMART_BANNER }

    public static event Action InterstitialLoaded;

    string bannerId, interstitialId;
    bool bannerVisible;

    public void CreateBanner(string adUnitId, AdSize size, bool isTopPosition, string interstitialAdUnitId, bool isTestDevice)
    {
        bannerId = adUnitId;
        interstitialId = interstitialAdUnitId;
    }

    public void RequestAd() { bannerVisible = true; }
    public void HideBanner() { bannerVisible = false; }
    public void RequestInterstitial() { InterstitialLoaded?.Invoke(); }
    public void ShowInterstitial() { Console.WriteLine("Interstitial ad shown"); }
}
