/*
 * Wraps Google Play in-app billing through CrossInAppBilling and keeps a cached copy of each
 * product's purchase state in settings. CheckProduct reads the cache first: it acknowledges
 * purchased but unacknowledged entries and re-checks pending ones against the store, then falls
 * back to querying the store's purchase list. PurchaseProduct buys through the plugin, caches the
 * result and acknowledges it when needed. Each public store call connects first and disconnects in
 * a finally block, and caught exceptions turn into false, null or Undefined results.
 * AcknowledgePurchase refreshes the cache from the store and reports success or failure to
 * analytics.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Quaterio.Shared.Model;
using Plugin.InAppBilling;
using I18NPortable;
using Quaterio.Shared.Services;
using Quaterio.Droid.Tools;

namespace Quaterio.Droid.Services
{
    public class PurchaseService : IPurchaseService
    {
        /// <summary>
        /// Settings key prefix; the cache entry for product "upgradetopro" is stored under
        /// "purchaseinfo_upgradetopro".
        /// </summary>
        private static readonly string CACHED_PRODUCT_INFO_KEY_PREFIX = "purchaseinfo_";
        /// <summary>
        /// State key that limits the pending-payment toast in the cached-pending branch to one
        /// showing while the flag stays set.
        /// </summary>
        private static readonly string PURCHASE_PENDING_MESSAGE_SHOWN = "purchasePendingShown";
        private readonly IInAppBillingVerifyPurchase _inAppBillingVerifyPurchase;
        private readonly ISettingsService _settingsService;
        private readonly IPopupService _popupService;
        private readonly IStateService _stateService;
        private readonly IGAnalyticsService _gAnalyticsService;

        /// <summary>
        /// Store product id of the pro upgrade.
        /// </summary>
        public string UpgradeToProProductKey => "upgradetopro";

        public PurchaseService(
            IInAppBillingVerifyPurchase inAppBillingVerifyPurchase,
            ISettingsService settingsService,
            IPopupService popupService,
            IStateService stateService,
            IGAnalyticsService gAnalyticsService)
        {
            _inAppBillingVerifyPurchase = inAppBillingVerifyPurchase;
            _settingsService = settingsService;
            _popupService = popupService;
            _stateService = stateService;
            _gAnalyticsService = gAnalyticsService;
        }

        /// <summary>
        /// Returns true only when the cached entry or the store shows the product as owned.
        /// </summary>
        public async Task<bool> CheckProduct(string productKey)
        {
            var info = await GetProductPurchaseInfo(productKey);

            // With no cached entry, control goes straight to the store query below.
            if (info != null)
            {
                if (info.State == StorePurchaseState.Purchased)
                {
                    // An acknowledged cached purchase returns true without contacting the store.
                    if (info.IsAcknowledged)
                        return true;

                    else
                    {
                        try
                        {
                            // An unacknowledged purchase is acknowledged now; whether or not that
                            // works, control then falls through to the store query at the end,
                            // which decides the result.
                            var connected = await CrossInAppBilling.Current.ConnectAsync(true);

                            if (connected)
                            {
                                await AcknowledgePurchase(productKey, info.PurchaseToken, "CheckProduct_PURCHASED");
                            }
                        }
                        catch (Exception ex)
                        {
                        }
                        finally
                        {
                            await CrossInAppBilling.Current.DisconnectAsync();
                        }
                    }
                }
                else if (info.State == StorePurchaseState.Pending)
                {
                    // A pending cached entry is checked against the store's current state for this
                    // product.
                    try
                    {
                        var connected = await CrossInAppBilling.Current.ConnectAsync(true);

                        if (connected)
                        {
                            var inAppBillingPurchases = await CrossInAppBilling.Current.GetPurchasesAsync(ItemType.InAppPurchase);
                            var purchase = inAppBillingPurchases.FirstOrDefault(x => x.ProductId == productKey);

                            if (purchase != null)
                            {
                                if (purchase.State == Plugin.InAppBilling.PurchaseState.PaymentPending)
                                {
                                    var product = await GetProduct(purchase.Id);
                                    // The name falls back to a fixed label when the product lookup
                                    // returns null.
                                    var name = product?.Name ?? "PRO version";

                                    // The toast is shown only while the flag is unset, and setting
                                    // it keeps later checks quiet.
                                    if(!_stateService.GetState<bool>(PURCHASE_PENDING_MESSAGE_SHOWN, false))
                                    {
                                        _popupService.ShowNotification("PurchasePendingForProductName".Translate(name));
                                        _stateService.SetState(PURCHASE_PENDING_MESSAGE_SHOWN, true);
                                    }

                                    // Payment is still pending, so the product is not owned yet.
                                    return false;
                                }
                                else if (purchase.State == Plugin.InAppBilling.PurchaseState.Purchased)
                                {
                                    // Payment completed since the last check, so it is
                                    // acknowledged and reported as owned; AcknowledgePurchase also
                                    // rewrites the cache entry.
                                    await AcknowledgePurchase(productKey, info.PurchaseToken, "CheckProduct_PENDING");
                                    return true;
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                    }
                    finally
                    {
                        await CrossInAppBilling.Current.DisconnectAsync();
                    }
                }
                else
                {
                    // Any other cached state returns false without asking the store.
                    return false;
                }
            }

            // Fallback path, reached with no cached entry or when the branches above did not
            // return; it does not update the cache.
            var purchased = false;

            try
            {
                var connected = await CrossInAppBilling.Current.ConnectAsync(true);

                if (connected)
                {
                    var inAppBillingPurchases = await CrossInAppBilling.Current.GetPurchasesAsync(ItemType.InAppPurchase);

                    var purchase = inAppBillingPurchases.FirstOrDefault(x => x.ProductId == productKey);

                    if (purchase != null)
                    {
                        // Deferred counts as not owned. PaymentPending shows a toast each time
                        // this path sees it, unlike the once-only toast above. States not listed
                        // leave purchased false.
                        switch (purchase.State)
                        {
                            case Plugin.InAppBilling.PurchaseState.Deferred:
                                break;

                            case Plugin.InAppBilling.PurchaseState.Purchased:
                            case Plugin.InAppBilling.PurchaseState.Restored:
                            case Plugin.InAppBilling.PurchaseState.FreeTrial:
                                purchased = true;
                                break;

                            case Plugin.InAppBilling.PurchaseState.PaymentPending:
                                _popupService.ShowNotification(Shared.Strings.QuaterioStrings.PurchasePending);
                                break;
                        }
                    }
                }
            }
            catch (InAppBillingPurchaseException purchaseEx)
            {
            }
            catch (Exception ex)
            {
                // Something else bad happened
            }
            finally
            {
                await CrossInAppBilling.Current.DisconnectAsync();
            }

            return purchased;
        }

        /// <summary>
        /// Returns null when the connection fails, the store has no match or an exception is
        /// caught.
        /// </summary>
        public async Task<StoreProduct> GetProduct(string productKey)
        {
            StoreProduct product = null;

            try
            {
                var productIds = new string[] { productKey };

                var connected = await CrossInAppBilling.Current.ConnectAsync(true);

                if (connected)
                {
                    // Asks the store for the details of this one product id only.
                    var products = await CrossInAppBilling.Current.GetProductInfoAsync(ItemType.InAppPurchase, productIds);

                    if (products != null)
                    {
                        var productInfo = products.FirstOrDefault(x => x.ProductId == productKey);

                        product = productInfo?.ToStoreProduct();
                    }
                }
            }
            catch (InAppBillingPurchaseException purchaseEx)
            {
            }
            catch (Exception ex)
            {
                // Something else bad happened
            }
            finally
            {
                await CrossInAppBilling.Current.DisconnectAsync();
            }

            return product;
        }

        /// <summary>
        /// Returns Undefined unless the store hands back a purchase; otherwise returns the cached
        /// state, refreshed after any acknowledgement.
        /// </summary>
        public async Task<StorePurchaseState> PurchaseProduct(string productKey)
        {
            var status = StorePurchaseState.Undefined;

            try
            {
                var connected = await CrossInAppBilling.Current.ConnectAsync(true);

                if (connected)
                {
                    var purchase = await CrossInAppBilling.Current.PurchaseAsync(productKey, ItemType.InAppPurchase, _inAppBillingVerifyPurchase);

                    if (purchase != null)
                    {
                        // The purchase is cached as returned before acknowledging, so its state is
                        // stored even if the acknowledgement throws.
                        var purchaseInformation = await SaveProductPurchaseInfo(productKey, purchase);

                        // Only a completed, unacknowledged purchase is acknowledged here; a
                        // pending one is left for CheckProduct to handle later.
                        if (purchase.State == Plugin.InAppBilling.PurchaseState.Purchased && !purchase.IsAcknowledged)
                        {
                            purchaseInformation = await AcknowledgePurchase(productKey, purchase.PurchaseToken, "PurchaseProduct");
                        }

                        status = purchaseInformation.State;
                    }
                }
            }
            catch (InAppBillingPurchaseException purchaseEx)
            {
            }
            catch (Exception ex)
            {
                // Something else bad happened
            }
            finally
            {
                await CrossInAppBilling.Current.DisconnectAsync();
            }

            return status;
        }

        /// <summary>
        /// Runs inside the caller's connection and does not disconnect; the caller's finally block
        /// closes it.
        /// </summary>
        private async Task<PurchaseInformation> AcknowledgePurchase(string productKey, string purchaseToken, string message)
        {
            var acknowledgementSucceeded = await CrossInAppBilling.Current.AcknowledgePurchaseAsync(purchaseToken);

            // Re-reads the store's purchase list so the cached entry reflects the acknowledged
            // flag as the store now reports it.
            var inAppBillingPurchases = await CrossInAppBilling.Current.GetPurchasesAsync(ItemType.InAppPurchase);
            var purchase = inAppBillingPurchases.FirstOrDefault(x => x.ProductId == productKey);

            var purchaseInformation = await SaveProductPurchaseInfo(productKey, purchase);

            // Analytics records the outcome together with the caller's message tag, which names
            // the path that asked for the acknowledgement.
            _gAnalyticsService.SendEvent(Analytics.Events.PurchaseAcknowledge, acknowledgementSucceeded ? Analytics.Actions.Result.Succeeded : Analytics.Actions.Result.Failed,
                                         message);

            return purchaseInformation;
        }

        async Task<PurchaseInformation> GetProductPurchaseInfo(string productKey)
        {
            // CheckProduct treats a null result here as having no cached entry.
            var info = await _settingsService.Get<PurchaseInformation>(CACHED_PRODUCT_INFO_KEY_PREFIX + productKey);
            return info;
        }

        async Task<PurchaseInformation> SaveProductPurchaseInfo(string productKey, InAppBillingPurchase purchase)
        {
            // Token and PurchaseToken both take the same purchase token.
            var info = new PurchaseInformation
            {
                ProductKey = productKey,
                Id = purchase.Id,
                Token = purchase.PurchaseToken,
                State = purchase.State.ToStorePurchaseState(),
                IsAcknowledged = purchase.IsAcknowledged,
                PurchaseToken = purchase.PurchaseToken
            };

            await _settingsService.Save(CACHED_PRODUCT_INFO_KEY_PREFIX + productKey, info);

            return info;
        }

        async Task DeleteProductPurchaseInfo(string productKey)
        {
            await _settingsService.Invalidate(CACHED_PRODUCT_INFO_KEY_PREFIX + productKey);
        }
    }
}
