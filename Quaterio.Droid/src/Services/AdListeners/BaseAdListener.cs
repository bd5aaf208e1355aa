/*
 * Ad listeners that log load failures to App Center analytics and resolve the ad service's task
 * completion sources as ads load, fail or close. The interstitial listener also requests the next
 * interstitial after one closes and shows an ad that was asked for before loading finished. The
 * native listener hands the loaded ad, or null on failure, to its own completion source.
 */
using Quaterio.Shared.Services;
using Quaterio.Shared.Tools;
using Microsoft.AppCenter.Analytics;

namespace Quaterio.Droid.Services.AdListeners
{
    public class BaseAdListener : Android.Gms.Ads.AdListener
	{
        public override void OnAdFailedToLoad(int errorCode)
        {
            // The four codes are distinct, so at most one branch sets a message; an unrecognized
            // code is logged with an empty error string.
            var error = string.Empty;
            if (errorCode == Android.Gms.Ads.AdRequest.ErrorCodeInternalError)
                error = $"error loading ad: internal error. Error code: {errorCode}";
            if (errorCode == Android.Gms.Ads.AdRequest.ErrorCodeInvalidRequest)
                error = $"error loading ad: invalid request. Error code: {errorCode}";
            if (errorCode == Android.Gms.Ads.AdRequest.ErrorCodeNetworkError)
                error = $"error loading ad: network error. Error code: {errorCode}";
            if (errorCode == Android.Gms.Ads.AdRequest.ErrorCodeNoFill)
                error = $"error loading ad: no ad returned. Error code: {errorCode}";
			Microsoft.AppCenter.Analytics.Analytics.TrackEvent(AppcenterAnalytics.Events.AdFailedToLoad, new System.Collections.Generic.Dictionary<string, string> { { "error", error } });
        }
    }

    public class InterstitialAdListener : BaseAdListener
    {
        private readonly AdService _adService;

		public InterstitialAdListener(AdService adService)
		{
            _adService = adService;
		}

        public override void OnAdClosed()
        {
            // Loading the next ad starts without waiting, then the completion source is set; it is
            // used without a null check, so it must exist whenever an ad closes.
            _adService.RequestInterstitial().FireAndForgetSafeAsync();
            _adService.InterstitialCompletedTaskCompletionSource.TrySetResult(true);
        }

        public override void OnAdLoaded()
        {
            _adService.InterstitialLoadedTaskCompletionSource?.TrySetResult(true);

			if (_adService.ShouldShowInterstitialAfterLoadedFinished)
			{
                // Cleared before showing so that a later load does not show the ad again.
                _adService.ShouldShowInterstitialAfterLoadedFinished = false;
                _adService.ShowInterstitial().FireAndForgetSafeAsync();
			}
        }

        public override void OnAdFailedToLoad(int errorCode)
        {
            // False tells waiters that no ad is available; TrySetResult does nothing if the source
            // has already completed.
            _adService.InterstitialLoadedTaskCompletionSource?.TrySetResult(false);
            base.OnAdFailedToLoad(errorCode);
        }
    }

    public class NativeAdLoadedListener : BaseAdListener, Android.Gms.Ads.Formats.UnifiedNativeAd.IOnUnifiedNativeAdLoadedListener
    {
        private System.Threading.Tasks.TaskCompletionSource<Android.Gms.Ads.Formats.UnifiedNativeAd> _nativeLoadedTaskCompletionSource;

		public NativeAdLoadedListener(System.Threading.Tasks.TaskCompletionSource<Android.Gms.Ads.Formats.UnifiedNativeAd> nativeLoadedTaskCompletionSource)
		{
			_nativeLoadedTaskCompletionSource = nativeLoadedTaskCompletionSource;
		}

		public void OnUnifiedNativeAdLoaded(Android.Gms.Ads.Formats.UnifiedNativeAd ad)
		{
			_nativeLoadedTaskCompletionSource?.TrySetResult(ad);
		}

		public override void OnAdFailedToLoad(int errorCode)
		{
			_nativeLoadedTaskCompletionSource?.TrySetResult(null);
			base.OnAdFailedToLoad(errorCode);
		}
    }
}
