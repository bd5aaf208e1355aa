/*
 * Holds an ad-load failure event name kept apart from the names in Analytics.
 */
namespace Quaterio.Shared.Services
{
    public class AppcenterAnalytics
    {
        public AppcenterAnalytics()
        {
        }

        public class Events
        {
            public static string AdFailedToLoad => nameof(AdFailedToLoad);
        }
    }
}
