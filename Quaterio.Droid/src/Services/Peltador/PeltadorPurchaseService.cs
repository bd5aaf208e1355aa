/*
 * A purchase service with no store behind it: every product check succeeds, no product is ever
 * found, and a purchase attempt reports an undefined state without contacting anything.
 */
using System.Threading.Tasks;
using Quaterio.Shared.Model;
using Quaterio.Shared.Services;

namespace Quaterio.Droid.Services.Peltador
{
    public class PeltadorPurchaseService : IPurchaseService
    {
        public string UpgradeToProProductKey => null;

        public Task<bool> CheckProduct(string productKey)
        {
            return Task.FromResult(true);
        }

        public Task<StoreProduct> GetProduct(string productKey)
        {
            return Task.FromResult<StoreProduct>(null);
        }

        public Task<StorePurchaseState> PurchaseProduct(string productKey)
        {
            return Task.FromResult(StorePurchaseState.Undefined);
        }
    }
}
