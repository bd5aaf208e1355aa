using Quaterio.Shared.Model;

namespace Quaterio.Droid.Services
{
    /// <summary>
    /// The last known state of a store purchase, cached in settings by PurchaseService.
    /// </summary>
    public class PurchaseInformation
    {
        public string ProductKey { get; set; }
        public string Id { get; set; }
        public string Token { get; set; }
        public string PurchaseToken { get; set; }
        public StorePurchaseState State { get; set; }
        public bool IsAcknowledged { get; set; }
    }
}
