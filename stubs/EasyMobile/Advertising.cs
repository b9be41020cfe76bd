// Stand-in for the EasyMobile ads (not rebuilt): an interstitial is always loaded here, and each ad
// shown or hidden is printed.
using UnityEngine;

namespace EasyMobile {
  public enum BannerAdPosition { Bottom }

  public enum BannerAdSize { Banner }

  public static class Advertising {
    public static void ShowBannerAd(BannerAdPosition position, BannerAdSize size) {
      Debug.Log("banner ad shown at " + position + " (" + size + ")");
    }

    public static void HideBannerAd() {
      Debug.Log("banner ad hidden");
    }

    public static bool IsInterstitialAdReady() {
      return true;
    }

    public static void ShowInterstitialAd() {
      Debug.Log("interstitial ad shown");
    }
  }
}
