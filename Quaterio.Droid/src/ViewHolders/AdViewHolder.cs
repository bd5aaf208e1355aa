/*
 * Holds a RecyclerView row that shows a native ad. The constructor caches the row's ad placeholder
 * and starts an unawaited request, and when an ad arrives it is rendered into that placeholder.
 */
using System;
using System.Threading.Tasks;
using Android.Gms.Ads.Formats;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Quaterio.Droid.Services;
using Quaterio.Shared.Services;
using Quaterio.Shared.Tools;
using GalaSoft.MvvmLight.Ioc;
using RecyclerView = AndroidX.RecyclerView.Widget.RecyclerView;

namespace Quaterio.Droid.ViewHolders
{
    public class AdViewHolder : RecyclerView.ViewHolder
    {
        public FrameLayout AdPlaceholder { get; set; }


        public AdViewHolder(View itemView, int resource) : base(itemView)
        {
            AdPlaceholder = itemView.FindViewById<FrameLayout>(Resource.Id.adPlaceholder);
            RequestNewNative().FireAndForgetSafeAsync();
        }

        private async Task RequestNewNative()
        {
            // The registered IAdService must be the Android AdService, since the cast throws
            // otherwise.
            var adService = (AdService)SimpleIoc.Default.GetInstance<IAdService>();
            UnifiedNativeAd nativeAd = await adService.RequestNative();
            // A null ad leaves the placeholder empty.
            if (nativeAd != null && AdPlaceholder != null)
            {
                adService.ShowNative(nativeAd, AdPlaceholder);
            }
        }
    }

}
