// Stands in for the small Android-side libraries of the app: Plugin.InAppBilling 4.x (answers unpaid:
// nothing is owned and a purchase does not complete; only a test's own call may mark a product owned),
// Plugin.CurrentActivity, Microsoft.AppCenter (Start, Analytics, Crashes: nothing is sent),
// ZhangHai MaterialProgressBar, the C2apppass SDK (does nothing), Xamarin.Essentials Platform, and the
// Android colour and bitmap conversions of Splat's drawing part.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Host;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Widget;

namespace Plugin.InAppBilling
{
    public enum ItemType
    {
        InAppPurchase,
        Subscription,
    }

    public enum PurchaseState
    {
        Purchased,
        Canceled,
        Refunded,
        Purchasing,
        Failed,
        Restored,
        Deferred,
        FreeTrial,
        PaymentPending,
        Unknown,
    }

    public class InAppBillingPurchase
    {
        public string Id { get; set; }
        public string ProductId { get; set; }
        public PurchaseState State { get; set; }
        public bool IsAcknowledged { get; set; }
        public string PurchaseToken { get; set; }
    }

    public class InAppBillingProduct
    {
        public string ProductId { get; set; }
        public string Name { get; set; }
        public string LocalizedPrice { get; set; }
    }

    public class InAppBillingPurchaseException : Exception
    {
    }

    public interface IInAppBillingVerifyPurchase
    {
        Task<bool> VerifyPurchase(string signedData, string signature, string productId = null, string transactionId = null);
    }

    public interface IInAppBilling
    {
        Task<bool> ConnectAsync(bool enablePendingPurchases = true);
        Task DisconnectAsync();
        Task<IEnumerable<InAppBillingPurchase>> GetPurchasesAsync(ItemType itemType);
        Task<IEnumerable<InAppBillingProduct>> GetProductInfoAsync(ItemType itemType, params string[] productIds);
        Task<InAppBillingPurchase> PurchaseAsync(string productId, ItemType itemType, IInAppBillingVerifyPurchase verifyPurchase = null);
        Task<bool> AcknowledgePurchaseAsync(string purchaseToken);
    }

    public static class CrossInAppBilling
    {
        private static readonly StoreStandIn Store = new StoreStandIn();

        public static IInAppBilling Current => Store;

        /// <summary>The store as an unpaid user sees it: products can be listed, none is owned, no purchase completes.</summary>
        private sealed class StoreStandIn : IInAppBilling
        {
            public Task<bool> ConnectAsync(bool enablePendingPurchases = true) => Task.FromResult(true);

            public Task DisconnectAsync() => Task.CompletedTask;

            public Task<IEnumerable<InAppBillingPurchase>> GetPurchasesAsync(ItemType itemType)
            {
                return Task.FromResult(Enumerable.Empty<InAppBillingPurchase>());
            }

            public Task<IEnumerable<InAppBillingProduct>> GetProductInfoAsync(ItemType itemType, params string[] productIds)
            {
                // Every requested id gets a product named as the id at a fixed $4.99, where the
                // real plugin returns only the products the store knows, with their store names
                // and local prices.
                return Task.FromResult(productIds.Select(id => new InAppBillingProduct
                {
                    ProductId = id,
                    Name = id,
                    LocalizedPrice = "$4.99",
                }).ToList().AsEnumerable());
            }

            public Task<InAppBillingPurchase> PurchaseAsync(string productId, ItemType itemType, IInAppBillingVerifyPurchase verifyPurchase = null)
            {
                // Shows no checkout and returns null, where the real plugin runs the store's
                // purchase flow.
                AndroidHost.Instance.Report("billing", "purchase of " + productId + " did not complete (no store here)");
                return Task.FromResult<InAppBillingPurchase>(null);
            }

            public Task<bool> AcknowledgePurchaseAsync(string purchaseToken) => Task.FromResult(false);
        }
    }
}

namespace Plugin.InAppBilling
{
    public class InAppBillingImplementation
    {
        /// <summary>The licence-key helpers. No key is rebuilt and no signature is ever accepted here.</summary>
        public static class InAppBillingSecurity
        {
            public static string TransformString(string key, int i) => key;

            /// <summary>
            /// Rejects every signature, where the real helper verifies it against the public key;
            /// TransformString above likewise returns the key untouched and ignores i.
            /// </summary>
            public static bool VerifyPurchase(string publicKey, string signedData, string signature) => false;
        }
    }
}

namespace Plugin.CurrentActivity
{
    public interface ICurrentActivity
    {
        Activity Activity { get; }
        void Init(Application application);
    }

    public static class CrossCurrentActivity
    {
        public static ICurrentActivity Current { get; } = new Tracker();

        private sealed class Tracker : ICurrentActivity
        {
            public Activity Activity => AndroidHost.Instance.CurrentActivity;

            /// <summary>
            /// Does nothing: the activity comes from the host, not from lifecycle callbacks as in
            /// the real plugin.
            /// </summary>
            public void Init(Application application)
            {
            }
        }
    }
}

namespace Microsoft.AppCenter
{
    public static class AppCenter
    {
        public static void Start(string appSecret, params Type[] services)
        {
        }
    }
}

namespace Microsoft.AppCenter.Analytics
{
    public static class Analytics
    {
        /// <summary>
        /// Drops the event; the real SDK queues it for sending.
        /// </summary>
        public static void TrackEvent(string name, IDictionary<string, string> properties = null)
        {
        }
    }
}

namespace Microsoft.AppCenter.Crashes
{
    public static class Crashes
    {
    }
}

namespace ZhangHai.Android.MaterialProgressBar
{
    [Register("me/zhanghai/android/materialprogressbar/MaterialProgressBar")]
    public class MaterialProgressBar : ProgressBar
    {
        public MaterialProgressBar(Context context) : base(context)
        {
        }

        public MaterialProgressBar(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    public class IndeterminateHorizontalProgressDrawable : Drawable
    {
        public IndeterminateHorizontalProgressDrawable(Context context) : base("indeterminate_horizontal")
        {
        }
    }
}

namespace JP.CO.C2inc.C2apppass
{
    public static class C2Utils
    {
        public static void Init(Activity activity, string appId, int rawResId)
        {
        }
    }
}

namespace Xamarin.Essentials
{
    public static class Platform
    {
        public static Context AppContext => Application.Context;

        public static Activity CurrentActivity => AndroidHost.Instance.CurrentActivity;

        public static void Init(Activity activity, Bundle bundle)
        {
        }
    }
}

namespace Splat
{
    /// <summary>Splat's Android colour conversions between System.Drawing.Color and Android.Graphics.Color.</summary>
    public static class AndroidColorExtensions
    {
        public static Android.Graphics.Color ToNative(this System.Drawing.Color color) => new Android.Graphics.Color(color.ToArgb());

        public static System.Drawing.Color FromNative(this Android.Graphics.Color color) => System.Drawing.Color.FromArgb(color.ToArgb());
    }

    /// <summary>Splat's Android bitmap conversion: the drawable an image view shows, named as the loaded bitmap.</summary>
    public static class BitmapMixins
    {
        /// <summary>
        /// Wraps only the bitmap's text form, where Splat builds a BitmapDrawable from its pixels.
        /// </summary>
        public static Android.Graphics.Drawables.Drawable ToNative(this IBitmap bitmap) => new Android.Graphics.Drawables.Drawable(bitmap.ToString());
    }
}
