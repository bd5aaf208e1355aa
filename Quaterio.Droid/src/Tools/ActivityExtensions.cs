using Android.Text;
using Android.Views;
using Android.Widget;
using Codon.UI.Data;
using Plugin.InAppBilling;
using Quaterio.Shared.Model;

namespace Quaterio.Droid.Tools
{
    public static class ActivityExtensions
    {
        /// <summary>
        /// Binds the activity's views from the layout to the paths under its view model property.
        /// </summary>
        public static void ApplyBindings(this BaseActivity activity, string viewModelPropertyName, int layoutId)
        {
            activity.BindingApplicator.ApplyBindings(activity, viewModelPropertyName, layoutId);
        }

        /// <summary>
        /// Binds a view inflated on its own (a list footer) to the data context.
        /// </summary>
        public static void ApplyBindings(this View view, object dataContext, int layoutId)
        {
            new XmlBindingApplicator().ApplyBindings(view, dataContext, layoutId);
        }

        /// <summary>
        /// Prepares the native player on the video's address; a tap on the thumbnail over it hides the
        /// thumbnail and starts the video.
        /// </summary>
        public static void PrepareNativeVideo(this BaseActivity activity, string path)
        {
            var video = activity.FindViewById<VideoView>(Resource.Id.native_video);
            var thumbnail = activity.FindViewById<ImageView>(Resource.Id.video_thumbnail);
            video.SetVideoPath(path);
            thumbnail.Click += (sender, e) =>
            {
                thumbnail.Visibility = ViewStates.Gone;
                video.Start();
            };
        }

        public static ISpanned GetHtml(this string html)
        {
            return Html.FromHtml(html, FromHtmlOptions.ModeLegacy);
        }

        public static StoreProduct ToStoreProduct(this InAppBillingProduct product)
        {
            return new StoreProduct
            {
                Name = product.Name,
                FormattedPrice = product.LocalizedPrice
            };
        }

        /// <summary>
        /// A free trial counts as purchased, as in PurchaseService.CheckProduct; payment pending is
        /// the Pending state the cached check looks for.
        /// </summary>
        public static StorePurchaseState ToStorePurchaseState(this PurchaseState state)
        {
            switch (state)
            {
                case PurchaseState.Purchased:
                case PurchaseState.FreeTrial:
                    return StorePurchaseState.Purchased;
                case PurchaseState.Restored:
                    return StorePurchaseState.Restored;
                case PurchaseState.Canceled:
                    return StorePurchaseState.Canceled;
                case PurchaseState.Failed:
                    return StorePurchaseState.Failed;
                case PurchaseState.Deferred:
                    return StorePurchaseState.Deferred;
                case PurchaseState.PaymentPending:
                    return StorePurchaseState.Pending;
                default:
                    return StorePurchaseState.Unknown;
            }
        }
    }
}
