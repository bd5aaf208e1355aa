using System.Threading.Tasks;
using Quaterio.Shared.ViewModel.Dialogs;
using Quaterio.Shared.Strings;

namespace Quaterio.Shared.Services
{
    public class PrivacyPolicyService : IPrivacyPolicyService
    {
        // Static fields
        private static readonly string privacyPolicyUrl = "https://privacy.example/policy";

        // Services
        private readonly IPopupService _popupService;
        private readonly IGAnalyticsService _gAnalyticsService;

        /// <summary>
        /// Always false here, alongside the first-run check below.
        /// </summary>
        public bool HasPrivacyPolicy => false;

        public PrivacyPolicyService(
            IPopupService popupService,
            IGAnalyticsService gAnalyticsService)
        {
            _popupService = popupService;
            _gAnalyticsService = gAnalyticsService;
        }

        /// <summary>
        /// Tells whether the privacy policy should be shown for the first time.
        /// </summary>
        /// <returns> Always returns false. </returns>
        public Task<bool> ShouldShowPrivacyPolicyForFirstTime()
        {
            // The policy is never shown automatically on first run; only explicit calls to
            // ShowPrivacyPolicy display it.
            return Task.FromResult(false);
        }

        /// <summary>
        /// Shows the privacy policy as a dialog.
        /// </summary>
        public async Task ShowPrivacyPolicy(bool askForAcknowledge)
        {
            // show privacy policy dialog
            var privacyPolicyDialog = new PrivacyPolicyViewModel(privacyPolicyUrl);
            // askForAcknowledge is not used; the dialog only offers a close button and the result
            // is ignored.
            await _popupService.ShowAsync(privacyPolicyDialog, QuaterioStrings.PrivacyPolicy, QuaterioStrings.Close, null, null);

            // Sent only after the dialog has been closed, not when it opens.
            _gAnalyticsService.SendEvent(Analytics.Events.PrivacyPolicy, Analytics.Actions.PrivacyPolicy.Shown);
        }
    }
}
