// Stand-in for the Google Mobile Ads plug-in: no ad network is reached. A load answers only when
// the engine's part lets a moment pass (AdNetwork.Answer), and what is shown is logged and kept
// in AdNetwork.Shown; banners stay in AdNetwork.OnScreen until destroyed. Not the plug-in itself.
using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
    public static class AdNetwork
    {
        private static readonly List<Action> pending = new List<Action>();
        public static readonly List<string> Shown = new List<string>();
        public static readonly List<BannerView> OnScreen = new List<BannerView>();

        internal static void Load(string adUnitId, Action answer)
        {
            // An ad unit id left blank never loads.
            if (!string.IsNullOrEmpty(adUnitId)) pending.Add(answer);
        }

        internal static void Show(string what)
        {
            Shown.Add(what);
            Console.WriteLine("Ad shown: " + what);
        }

        // The engine's part: a moment passes, and every load asked for so far answers.
        public static void Answer()
        {
            var answers = pending.ToArray();
            pending.Clear();
            foreach (var answer in answers) answer();
        }
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public enum AdPosition
    {
        Top,
        Bottom
    }

    public class BannerView
    {
        private readonly string adUnitId;
        private readonly AdPosition position;
        private bool destroyed;
        public event EventHandler<EventArgs> OnAdLoaded;

        public BannerView(string adUnitId, AdSize size, AdPosition position)
        {
            this.adUnitId = adUnitId;
            this.position = position;
        }

        public void LoadAd(AdRequest request) =>
            AdNetwork.Load(adUnitId, () => { if (!destroyed) OnAdLoaded?.Invoke(this, EventArgs.Empty); });

        public void Show()
        {
            AdNetwork.Show("banner at " + position);
            AdNetwork.OnScreen.Add(this);
        }

        // Takes the banner off the screen for good; a load that answers later no longer reaches it.
        public void Destroy()
        {
            destroyed = true;
            if (AdNetwork.OnScreen.Remove(this)) Console.WriteLine("Ad destroyed: banner at " + position);
        }
    }

    // An interstitial or a rewarded video: loaded once, shown once, then used up.
    public abstract class FullScreenAd
    {
        private bool loaded;

        protected void Load(string adUnitId) => AdNetwork.Load(adUnitId, () => loaded = true);

        public bool IsLoaded() => loaded;

        protected void Show(string what)
        {
            if (!loaded) return;
            loaded = false;
            AdNetwork.Show(what);
        }
    }

    public class InterstitialAd : FullScreenAd
    {
        private readonly string adUnitId;

        public InterstitialAd(string adUnitId) => this.adUnitId = adUnitId;

        public void LoadAd(AdRequest request) => Load(adUnitId);

        public void Show() => Show("interstitial");
    }

    public class RewardBasedVideoAd : FullScreenAd
    {
        public static RewardBasedVideoAd Instance { get; } = new RewardBasedVideoAd();

        public void LoadAd(AdRequest request, string adUnitId) => Load(adUnitId);

        public void Show() => Show("rewarded video");
    }

    public static class MobileAds
    {
        public static void Initialize(string appId) => Console.WriteLine("Mobile Ads initialized: " + appId);
    }
}
