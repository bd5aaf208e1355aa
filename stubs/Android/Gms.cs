// Stands in for Google Play services Ads (the pre-20 API with unified native ads) and Analytics v4.
// Ads load at once (after the current work) with plain stand-in content, and showing one goes to the
// host's log; analytics record nothing and send nothing.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Host;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Android.Gms.Ads
{
    public class AdListener : Java.Lang.Object
    {
        public virtual void OnAdClosed()
        {
        }

        public virtual void OnAdFailedToLoad(int errorCode)
        {
        }

        public virtual void OnAdLoaded()
        {
        }
    }

    public sealed class AdRequest : Java.Lang.Object
    {
        public const int ErrorCodeInternalError = 0;
        public const int ErrorCodeInvalidRequest = 1;
        public const int ErrorCodeNetworkError = 2;
        public const int ErrorCodeNoFill = 3;

        private AdRequest()
        {
        }

        public sealed class Builder : Java.Lang.Object
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public static class MobileAds
    {
        /// <summary>
        /// Does nothing here, while the real MobileAds.Initialize starts the SDK.
        /// </summary>
        public static void Initialize(Context context)
        {
        }
    }

    /// <summary>A full-screen ad: it loads at once; showing it logs "ad: interstitial shown" and it closes again.</summary>
    public sealed class InterstitialAd : Java.Lang.Object
    {
        public InterstitialAd(Context context)
        {
        }

        public string AdUnitId { get; set; }

        public AdListener AdListener { get; set; }

        public bool IsLoaded { get; private set; }

        public void LoadAd(AdRequest request)
        {
            // Makes no request and cannot fail: the ad counts as loaded on the host's next run of
            // queued work and OnAdFailedToLoad is never called, unlike the real SDK.
            AndroidHost.Instance.Post(() =>
            {
                IsLoaded = true;
                AdListener?.OnAdLoaded();
            });
        }

        public void Show()
        {
            if (!IsLoaded)
                return;
            IsLoaded = false;
            // Only writes to the host's log instead of showing a full-screen ad, and OnAdClosed
            // follows without any user action.
            AndroidHost.Instance.Report("ad", "interstitial shown");
            AndroidHost.Instance.Post(() => AdListener?.OnAdClosed());
        }
    }

    /// <summary>Loads native ads: each load hands one stand-in ad to the listener after the current work.</summary>
    public sealed class AdLoader : Java.Lang.Object
    {
        private readonly Formats.UnifiedNativeAd.IOnUnifiedNativeAdLoadedListener _listener;

        private AdLoader(Formats.UnifiedNativeAd.IOnUnifiedNativeAdLoadedListener listener)
        {
            _listener = listener;
        }

        public void LoadAd(AdRequest request)
        {
            AndroidHost.Instance.Post(() => _listener?.OnUnifiedNativeAdLoaded(new Formats.UnifiedNativeAd()));
        }

        public sealed class Builder : Java.Lang.Object
        {
            private Formats.UnifiedNativeAd.IOnUnifiedNativeAdLoadedListener _listener;

            public Builder(Context context, string adUnitId)
            {
            }

            public Builder ForUnifiedNativeAd(Formats.UnifiedNativeAd.IOnUnifiedNativeAdLoadedListener listener)
            {
                _listener = listener;
                return this;
            }

            /// <summary>
            /// Ignores the listener, so it hears of no load or failure, unlike the real builder.
            /// </summary>
            public Builder WithAdListener(AdListener listener) => this;

            public AdLoader Build() => new AdLoader(_listener);
        }
    }
}

namespace Android.Gms.Ads.Formats
{
    public abstract class NativeAd : Java.Lang.Object
    {
        public abstract class Image : Java.Lang.Object
        {
            public abstract Android.Graphics.Drawables.Drawable Drawable { get; }
        }
    }

    /// <summary>The stand-in native ad: a headline, body, call to action and advertiser, nothing else.</summary>
    public class UnifiedNativeAd : Java.Lang.Object
    {
        internal UnifiedNativeAd()
        {
        }

        /// <summary>
        /// These texts are fixed, and icon, price, store, rating and AdChoices are null, whereas a
        /// real ad carries the content its server sent.
        /// </summary>
        public string Headline => "Stand-in ad";

        public string Body => "An ad would be shown here.";

        public string CallToAction => "Open";

        public string Advertiser => "Stand-in";

        public NativeAd.Image Icon => null;

        public string Price => null;

        public string Store => null;

        public Java.Lang.Double StarRating => null;

        public Java.Lang.Object AdChoicesInfo => null;

        public void Destroy()
        {
        }

        public interface IOnUnifiedNativeAdLoadedListener
        {
            void OnUnifiedNativeAdLoaded(UnifiedNativeAd ad);
        }
    }

    [Register("com/google/android/gms/ads/formats/UnifiedNativeAdView")]
    public class UnifiedNativeAdView : FrameLayout
    {
        public UnifiedNativeAdView(Context context) : base(context)
        {
        }

        public UnifiedNativeAdView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public View MediaView { get; set; }

        public View HeadlineView { get; set; }

        public View BodyView { get; set; }

        public View CallToActionView { get; set; }

        public View IconView { get; set; }

        public View PriceView { get; set; }

        public View StarRatingView { get; set; }

        public View StoreView { get; set; }

        public View AdvertiserView { get; set; }

        public AdChoicesView AdChoicesView { get; set; }

        public void SetNativeAd(UnifiedNativeAd ad)
        {
            // Only logs the headline, while the real view also registers the ad for impression and
            // click tracking.
            AndroidHost.Instance.Report("ad", "native ad shown: " + ad.Headline);
        }
    }

    [Register("com/google/android/gms/ads/formats/MediaView")]
    public class MediaView : FrameLayout
    {
        public MediaView(Context context) : base(context)
        {
        }

        public MediaView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    public class AdChoicesView : FrameLayout
    {
        public AdChoicesView(Context context) : base(context)
        {
        }
    }
}

namespace Android.Gms.Analytics
{
    /// <summary>Google Analytics v4; trackers record nothing.</summary>
    public sealed class GoogleAnalytics : Java.Lang.Object
    {
        private GoogleAnalytics()
        {
        }

        /// <summary>
        /// Gives a new instance on each call, where the real GetInstance returns one shared
        /// instance.
        /// </summary>
        public static GoogleAnalytics GetInstance(Context context) => new GoogleAnalytics();

        public void SetLocalDispatchPeriod(int dispatchPeriodInSeconds)
        {
        }

        public Tracker NewTracker(string trackingId) => new Tracker();

        public void DispatchLocalHits()
        {
        }
    }

    public sealed class Tracker : Java.Lang.Object
    {
        internal Tracker()
        {
        }

        /// <summary>
        /// Drops the hit, where the real tracker queues it for dispatch.
        /// </summary>
        public void Send(IDictionary<string, string> parameters)
        {
        }

        public void SetScreenName(string screenName)
        {
        }
    }
}

namespace Android.Gms.Analytics
{
    public class HitBuilders : Java.Lang.Object
    {
        public sealed class EventBuilder : Java.Lang.Object
        {
            public EventBuilder(string category, string action)
            {
            }

            public EventBuilder SetLabel(string label) => this;

            public EventBuilder SetValue(long value) => this;

            /// <summary>
            /// Always empty, so any label or value set above is lost, where the real builder
            /// returns them as hit parameters.
            /// </summary>
            public IDictionary<string, string> Build() => new Dictionary<string, string>();
        }

        public sealed class ExceptionBuilder : Java.Lang.Object
        {
            public ExceptionBuilder SetDescription(string description) => this;

            public ExceptionBuilder SetFatal(bool fatal) => this;

            public IDictionary<string, string> Build() => new Dictionary<string, string>();
        }

        public sealed class ScreenViewBuilder : Java.Lang.Object
        {
            public IDictionary<string, string> Build() => new Dictionary<string, string>();
        }
    }
}
