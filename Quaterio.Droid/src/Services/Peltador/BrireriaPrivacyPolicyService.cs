/*
 * Shows the privacy policy in a popup and keeps the consent as a flag in settings.
 * ShouldShowPrivacyPolicyForFirstTime reads that flag, and ShowPrivacyPolicy with
 * askForAcknowledge true sets it only when the user agrees, so the first-time check returns false
 * after that. Each path through ShowPrivacyPolicy sends one analytics event: shown, acknowledged
 * or dismissed.
 */
using System.Threading.Tasks;
using Quaterio.Shared.Services;
using Quaterio.Shared.ViewModel.Dialogs;
using Quaterio.Shared.Strings;
using static Quaterio.Shared.Services.Analytics;

namespace Quaterio.Droid.Services.Peltador
{
    /// <summary>
    /// Privacy consent: declining ends the app, and agreeing is remembered.
    /// </summary>
    public class BrireriaPrivacyPolicyService : IPrivacyPolicyService
    {
        /// <summary>
        /// ShouldShowPrivacyPolicyForFirstTime reads this key and ShowPrivacyPolicy writes it, so
        /// renaming it makes earlier consent look absent.
        /// </summary>
        private static readonly string privacyPolicyShownKey = "privacyPolicyShown";
        private static readonly string privacyPolicyUrl = "https://privacy.example/smart/privacy_geo.html";

        private readonly IPopupService _popupService;
        private readonly ISettingsService _settingsService;
        private readonly IGAnalyticsService _gAnalyticsService;

        /// <summary>
        /// Always true here, so this platform reports a policy to show.
        /// </summary>
        public bool HasPrivacyPolicy => true;

        public BrireriaPrivacyPolicyService(         
            IPopupService popupService,
            ISettingsService settingsService,
            IGAnalyticsService gAnalyticsService)
        {
            _popupService = popupService;
            _settingsService = settingsService;
            _gAnalyticsService = gAnalyticsService;
        }

        public async Task<bool> ShouldShowPrivacyPolicyForFirstTime()
        {
            // Defaults to false, so a fresh install sees the policy.
            var privacyPolicyShown = await _settingsService.Get<bool>(privacyPolicyShownKey, false);
            return !privacyPolicyShown;
        }

        public async Task ShowPrivacyPolicy(bool askForAcknowledge)
        {
            var content = new PrivacyPolicyViewModel(privacyPolicyUrl);
            // Defaults to closed, which counts as not agreeing in the branch below.
            var result = PopupResult.None;

            if (askForAcknowledge)
            {
                result = await _popupService.ShowAsync(content, QuaterioStrings.PrivacyPolicy, QuaterioStrings.Agree, QuaterioStrings.DoNotAgree);
            }
            else
            {
                // View-only mode records no consent and never kills the process.
                await _popupService.ShowAsync(content, QuaterioStrings.PrivacyPolicy, QuaterioStrings.Close);
                // The Close popup's result is ignored; the event says shown whichever way the
                // popup was closed.
                _gAnalyticsService.SendEvent(Events.PrivacyPolicy, Actions.PrivacyPolicy.Shown, "");
                return;
            }

            // Only Agree (Primary) counts as consent; Do Not Agree gives Secondary and cancelling
            // gives None, and both take the else branch.
            if (result == PopupResult.Primary)
            {
                await _settingsService.Save(privacyPolicyShownKey, true);
                // The event is sent only after the flag has been saved.
                _gAnalyticsService.SendEvent(Events.PrivacyPolicy, Actions.PrivacyPolicy.Acknowledged, "");
            }
            else
            {
                // The event goes out before KillProcess, because nothing after that call runs.
                _gAnalyticsService.SendEvent(Events.PrivacyPolicy, Actions.PrivacyPolicy.Dismissed, "");
                // Declining or cancelling terminates the app process.
                Android.OS.Process.KillProcess(Android.OS.Process.MyPid());
            }
        }
    }
}
