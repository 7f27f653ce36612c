// Stand-in for the AdMob and StartApp SDKs: no network; showing or hiding an ad prints a line.
using System;

namespace GoogleMobileAds.Api {
    public enum AdPosition { Top }
    public class AdSize { public static AdSize SmartBanner; }
    public class AdRequest { public class Builder { public AdRequest Build() => new AdRequest(); } }

    public class BannerView {
        private AdPosition position;
        public BannerView(string adUnitId, AdSize size, AdPosition position){ this.position = position; }
        public void LoadAd(AdRequest request){ Show(); }
        public void Show(){ Console.WriteLine("AdMob banner shown at " + position); }
        public void Hide(){ Console.WriteLine("AdMob banner hidden"); }
    }

    public class InterstitialAd {
        private bool loaded;
        public InterstitialAd(string adUnitId){ }
        /// <summary>
        /// Marks the ad loaded at once; in the real SDK loading is asynchronous and IsLoaded turns
        /// true only after the request completes.
        /// </summary>
        public void LoadAd(AdRequest request){ loaded = true; }
        public bool IsLoaded() => loaded;
        public void Show(){ Console.WriteLine("AdMob interstitial shown"); }
    }
}

namespace GoogleMobileAds.Common { }

namespace StartApp {
    public static class StartAppWrapper {
        public enum BannerType { AUTOMATIC }
        public enum BannerPosition { BOTTOM }
        public static void addBanner(BannerType type, BannerPosition position){ Console.WriteLine("StartApp banner shown at " + position); }
        public static void removeBanner(BannerPosition position){ Console.WriteLine("StartApp banner hidden"); }
    }
}
