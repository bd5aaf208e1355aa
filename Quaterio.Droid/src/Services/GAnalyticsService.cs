/*
 * Sends events, exceptions and screen views to Google Analytics through one tracker that
 * Initialize creates from the application context. Each send method builds a hit with the matching
 * HitBuilders builder and hands it to the tracker, which queues it until the periodic dispatch.
 * SendView can flush that queue at once.
 */
using Microsoft.AppCenter.Analytics;
using Newtonsoft.Json;
using Quaterio.Shared.Services;
using Android.Gms.Analytics;
using Android.App;
using static Android.Gms.Analytics.HitBuilders;

namespace Quaterio.Droid.Services
{
    /// <summary>
    /// Calls made before Initialize are dropped, because the tracker is still null.
    /// </summary>
    public class GAnalyticsService : IGAnalyticsService
    {
        private Tracker _currentTracker;
        /// <summary>
        /// Kept so SendView can flush queued hits. It is reached only after the tracker check
        /// passes, and Initialize sets both together.
        /// </summary>
        private GoogleAnalytics _analyticsInstance;

        public void Initialize()
        {
            var key = "UA-XXXXXXXX-X";
            _analyticsInstance = GoogleAnalytics.GetInstance(Android.App.Application.Context);
            // Queued hits are dispatched every 4 seconds.
            _analyticsInstance.SetLocalDispatchPeriod(4);
            _currentTracker = _analyticsInstance.NewTracker(key);
        }

        /// <summary>
        /// The label defaults to empty and the value to 0, so a call with only category and action
        /// still fills both fields.
        /// </summary>
        public void SendEvent(string category, string action, string label = "", long value = 0)
        {
            if (_currentTracker == null) return;

            var eventBuilder = new EventBuilder(category, action)
                .SetLabel(label)
                .SetValue(value);

            var eventHit = eventBuilder.Build();

            _currentTracker.Send(eventHit);
        }

        public void SendException(string description, bool isFatal)
        {
            if (_currentTracker == null) return;

            var exceptionBuilder = new ExceptionBuilder();
            exceptionBuilder.SetDescription(description);
            exceptionBuilder.SetFatal(isFatal);

            _currentTracker.Send(exceptionBuilder.Build());
        }

        public void SendView(string screen, bool dispatchNow = true)
        {
            if (_currentTracker == null) return;

            // The screen name stays set on the tracker, so later event and exception hits also
            // carry it until the next SendView.
            _currentTracker.SetScreenName(screen);

            var screenViewBuilder = new ScreenViewBuilder();
            _currentTracker.Send(screenViewBuilder.Build());

            // Sends the queued hits right away instead of waiting for the next dispatch period.
            if (dispatchNow)
                _analyticsInstance.DispatchLocalHits();
        }
	}
}
