using System.Threading.Tasks;
using Android.App;
using Android.Gms.Ads;
using Android.Gms.Ads.Formats;
using Android.Widget;
using Quaterio.Droid.Services.AdListeners;
using Quaterio.Droid.Tools;
using Quaterio.Droid.Views;
using Quaterio.Shared.Services;
using Quaterio.Shared.Tools;

namespace Quaterio.Droid.Services
{
    /// <summary>
    /// Interstitial and native ads, shown through the most recently created screen (Context).
    /// RequestInterstitial completes when the ad has loaded or failed; ShowInterstitial shows a loaded
    /// ad and completes when it is closed, or asks the listener to show one once it has loaded.
    /// </summary>
    public class AdService : IAdService
    {
        private const string InterstitialAdUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";
        private const string NativeAdUnitId = "YOUR_NATIVE_AD_UNIT_ID";

        private InterstitialAd _interstitialAd;

        public BaseActivity Context { get; set; }

        public TaskCompletionSource<bool> InterstitialCompletedTaskCompletionSource { get; private set; }

        public TaskCompletionSource<bool> InterstitialLoadedTaskCompletionSource { get; private set; }

        public bool ShouldShowInterstitialAfterLoadedFinished { get; set; }

        public AdService()
        {
            MobileAds.Initialize(Application.Context);
        }

        public Task RequestInterstitial()
        {
            _interstitialAd = new InterstitialAd(Context)
            {
                AdUnitId = InterstitialAdUnitId,
                AdListener = new InterstitialAdListener(this)
            };
            InterstitialLoadedTaskCompletionSource = new TaskCompletionSource<bool>();
            _interstitialAd.LoadAd(new AdRequest.Builder().Build());
            return InterstitialLoadedTaskCompletionSource.Task;
        }

        public async Task ShowInterstitial()
        {
            if (_interstitialAd?.IsLoaded != true)
            {
                // The listener shows the ad once it has loaded; an ad still loading is not requested again.
                ShouldShowInterstitialAfterLoadedFinished = true;
                if (InterstitialLoadedTaskCompletionSource?.Task.IsCompleted != false)
                    RequestInterstitial().FireAndForgetSafeAsync();
                return;
            }

            InterstitialCompletedTaskCompletionSource = new TaskCompletionSource<bool>();
            _interstitialAd.Show();
            await InterstitialCompletedTaskCompletionSource.Task;
        }

        /// <summary>
        /// Completes with null when no native ad could be loaded.
        /// </summary>
        public Task<UnifiedNativeAd> RequestNative()
        {
            var taskCompletionSource = new TaskCompletionSource<UnifiedNativeAd>();
            var listener = new NativeAdLoadedListener(taskCompletionSource);
            new AdLoader.Builder(Context, NativeAdUnitId)
                .ForUnifiedNativeAd(listener)
                .WithAdListener(listener)
                .Build()
                .LoadAd(new AdRequest.Builder().Build());
            return taskCompletionSource.Task;
        }

        public void ShowNative(UnifiedNativeAd ad, FrameLayout adPlaceholder)
        {
            NativeAdViewHelper.ShowAdOnPlaceholder(Context, ad, adPlaceholder);
        }
    }
}
