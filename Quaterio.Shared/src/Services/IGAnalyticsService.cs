/*
 * Contract for sending analytics events, exceptions and screen views; event label and value
 * default to empty and zero.
 */
namespace Quaterio.Shared.Services
{
    public interface IGAnalyticsService
    {
        void SendEvent(string category, string action, string label = "", long value = 0);

        void SendException(string description, bool isFatal);

        void SendView(string screen, bool dispatchNow = true);
    }
}
