/*
 * Asynchronous requesting and showing of an interstitial advertisement.
 */
using System.Threading.Tasks;

namespace Quaterio.Shared.Services
{
    public interface IAdService
    {
        Task RequestInterstitial();
        Task ShowInterstitial();
    }
}
