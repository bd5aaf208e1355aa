/*
 * Contract for prompting an app rating and resetting rating state.
 */
using System.Threading.Tasks;

namespace Quaterio.Shared.Services
{
    public interface IRatingService
    {
        Task RateApp();
        Task Reset();
    }
}
