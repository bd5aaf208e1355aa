/*
 * Renders a loaded native ad into a placeholder frame. ShowAdOnPlaceholder inflates the ad layout
 * into a new UnifiedNativeAdView, fills its asset views from the ad through Populate and replaces
 * whatever the placeholder held. It then hands the ad to DestroyAd, which releases it only when
 * the activity is already destroyed. A null placeholder or ad returns before anything is created.
 */
using Android.App;
using Android.Content;
using Android.Gms.Ads.Formats;
using Android.Views;
using Android.Widget;
using Java.Lang;

namespace Quaterio.Droid.Views
{
    public static class NativeAdViewHelper
    {
        
        public static void ShowAdOnPlaceholder(Activity context, UnifiedNativeAd ad, FrameLayout adPlaceholder)
        {
            if (adPlaceholder == null)
            {
                return;
            }

            if (ad == null)
            {
                return;
            }


           UnifiedNativeAdView adView = CreateAdView(context,Resource.Layout.nativeAdview);

            if (adView != null)
            {
                adView.Populate(ad);
            }

            // Clearing first keeps at most one ad view in the placeholder across repeated calls.
            adPlaceholder.RemoveAllViews();
            adPlaceholder.AddView(adView);

            // The ad stays live while the activity runs; only a destroyed activity gets it
            // destroyed here.
            DestroyAd(context,ad);

        }

        private static UnifiedNativeAdView CreateAdView(Context context, int nativeAdId = Resource.Layout.nativeAdview)
        {
            var unifiedNativeAdView = new UnifiedNativeAdView(context);
            var inflater = (LayoutInflater)context.GetSystemService(Context.LayoutInflaterService);
            // Inflating with a root attaches the layout inside that root and returns the root
            // itself, so the cast yields the new UnifiedNativeAdView wrapping the inflated layout.
            var nativeAdLayout = (UnifiedNativeAdView)inflater.Inflate(nativeAdId, unifiedNativeAdView);

            return nativeAdLayout;

        }

        private static void DestroyAd(Activity context, UnifiedNativeAd ad)
        {
            // A null context skips the release.
            if (context != null && context.IsDestroyed)
            {
                ad.Destroy();
            }
        }

        private static void Populate(this UnifiedNativeAdView adView, UnifiedNativeAd nativeAd)
        {
            // Asset views must be registered on the ad view before SetNativeAd at the end, so the
            // SDK can track them and their clicks.
            adView.MediaView = adView.FindViewById<MediaView>(Resource.Id.ad_media);
            adView.HeadlineView = adView.FindViewById<TextView>(Resource.Id.ad_headline);
            adView.BodyView = adView.FindViewById<TextView>(Resource.Id.ad_body);
            adView.CallToActionView = adView.FindViewById<LinearLayout>(Resource.Id.ad_call_to_action);
            adView.IconView = adView.FindViewById<ImageView>(Resource.Id.ad_app_icon);
            adView.PriceView = adView.FindViewById<TextView>(Resource.Id.ad_price);
            adView.StarRatingView = adView.FindViewById<RatingBar>(Resource.Id.ad_stars);
            adView.StoreView = adView.FindViewById<TextView>(Resource.Id.ad_store);
            adView.AdvertiserView = adView.FindViewById<TextView>(Resource.Id.ad_advertiser);

            ((TextView)adView.HeadlineView).Text = nativeAd.Headline;

            // Optional assets missing from the ad are hidden. Invisible keeps their layout space
            // and Gone collapses it, so the body, call to action, store and rating keep the layout
            // stable while the icon, price and advertiser drop out.
            if (nativeAd.Body == null)
            {
                adView.BodyView.Visibility = ViewStates.Invisible;
            }
            else
            {
                adView.BodyView.Visibility = ViewStates.Visible;
                ((TextView)adView.BodyView).Text = nativeAd.Body;
            }

            if (nativeAd.CallToAction == null)
            {
                adView.CallToActionView.Visibility = ViewStates.Invisible;
            }
            else
            {
                adView.CallToActionView.Visibility = ViewStates.Visible;
                // The call-to-action container is a LinearLayout, so its label is a separate
                // TextView found inside it; if that TextView is absent, the text is not set.
                var callToActionText = adView.FindViewById<TextView>(Resource.Id.ad_textView);
                if (callToActionText != null)
                {
                    callToActionText.Text = nativeAd.CallToAction;
                }
            }


            if (nativeAd.Icon == null)
            {
                adView.IconView.Visibility = ViewStates.Gone;
            }
            else
            {
                ((ImageView)adView.IconView).SetImageDrawable(nativeAd.Icon.Drawable);
                adView.IconView.Visibility = ViewStates.Visible;
            }

            // Price alone is also hidden when empty, not just when null.
            if (string.IsNullOrEmpty(nativeAd.Price))
            {
                adView.PriceView.Visibility = ViewStates.Gone;
            }
            else
            {
                adView.PriceView.Visibility = ViewStates.Visible;
                ((TextView)adView.PriceView).Text = nativeAd.Price;
            }

            if (nativeAd.Store == null)
            {
                adView.StoreView.Visibility = ViewStates.Invisible;
            }
            else
            {
                adView.StoreView.Visibility = ViewStates.Visible;
                ((TextView)adView.StoreView).Text = nativeAd.Store;
            }
            // StarRating is a Java boxed number, converted to float for the RatingBar.
            if (nativeAd.StarRating == null)
            {
                adView.StarRatingView.Visibility = ViewStates.Invisible;
            }
            else
            {
                ((RatingBar)adView.StarRatingView).Rating =
                    ((Number)(nativeAd.StarRating)).FloatValue();
                adView.StarRatingView.Visibility = ViewStates.Visible;
            }

            if (nativeAd.Advertiser == null)
            {
                adView.AdvertiserView.Visibility = ViewStates.Gone;
            }
            else
            {
                ((TextView)adView.AdvertiserView).Text = nativeAd.Advertiser;
                adView.AdvertiserView.Visibility = ViewStates.Visible;
            }

            // An AdChoicesView is created and assigned only when the ad carries AdChoices info.
            if (nativeAd.AdChoicesInfo != null)
            {

                AdChoicesView adChoicesView = new AdChoicesView(adView.Context);
                adView.AdChoicesView = adChoicesView;
            }


            adView.SetNativeAd(nativeAd);
        }




    }

}
