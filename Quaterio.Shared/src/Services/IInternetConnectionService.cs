/*
 * Exposes connectivity both as a property and as a check method, each yielding a bool.
 */
namespace Quaterio.Shared.Services
{
    public interface IInternetConnectionService
    {
        bool HasInternetAccess { get; }

        bool CheckInternetAccess();
    }
}
