/*
 * Purchase states; ToStorePurchaseState maps payment pending to Pending, never to PaymentPending.
 */
namespace Quaterio.Shared.Model
{
    public enum StorePurchaseState
    {
        Undefined,
        Unknown,
        Purchased,
        Restored,
        Canceled,
        Failed,
        Deferred,
        PaymentPending,
        Pending
    }
}
