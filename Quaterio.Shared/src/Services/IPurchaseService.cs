/*
 * Contract for in-app purchases keyed by product string: fetching a StoreProduct, purchasing it
 * for a StorePurchaseState, checking ownership, and exposing the pro-upgrade key.
 */
using System.Threading.Tasks;
using Quaterio.Shared.Model;

namespace Quaterio.Shared.Services
{
    public interface IPurchaseService
    {
        string UpgradeToProProductKey { get; }

        Task<StoreProduct> GetProduct(string productKey);

        Task<StorePurchaseState> PurchaseProduct(string productKey);

        Task<bool> CheckProduct(string productKey);
    }
}
