/*
 * Decides when to ask the user to rate the app, using two persisted settings: a call counter and a
 * flag that suppresses the prompt. Every RateApp call raises the counter. Once the counter is past
 * the threshold and the flag is clear, a popup is shown, either answer sets the flag, and
 * analytics records the choice. Reset clears the flag so the prompt can appear again.
 */
using System;
using System.Threading.Tasks;
using Quaterio.Shared.Services;
using Quaterio.Shared.Strings;
using Quaterio.Shared.Model;
using Quaterio.Shared.ViewModel;

namespace Quaterio.Droid.Services.Peltador
{
    public class PeltadorRatingService : IRatingService
    {
        private static readonly string reviewDisabledKey = "reviewDisabled";
        private static readonly string dialogueOpenedKey = "dialogueOpened";

        private readonly ISettingsService _settingsService;
        private readonly IPopupService _dialogService;
        private readonly IGAnalyticsService _gAnalytics;
        private readonly ISystemService _systemService;

        public PeltadorRatingService(
            ISettingsService settingService,
            IPopupService dialogService,
            IGAnalyticsService gAnalytics,
            ISystemService systemService)
        {
            _settingsService = settingService;
            _dialogService = dialogService;
            _gAnalytics = gAnalytics;
            _systemService = systemService;
        }

        public async Task RateApp()
        {
            var reviewDisabled = await _settingsService.Get<bool>(reviewDisabledKey, false);
            var dialogueOpened = await _settingsService.Get<int>(dialogueOpenedKey, 0);

            // The stored counter is the number of earlier calls, so with a fresh counter the
            // prompt first appears on the eighth call, when the value read is 7.
            if (!reviewDisabled && dialogueOpened > 6)
            {
                var response = await _dialogService.ShowAsync(QuaterioStrings.RateQuaterioContent, QuaterioStrings.RateQuaterioTitle, QuaterioStrings.RateItNow, QuaterioStrings.NotNow);
                if (response == PopupResult.Primary)
                {
                    await _settingsService.Save(reviewDisabledKey, true);
                    // Accepting opens a mail composer with the contact message rather than a store
                    // page.
                    await _systemService.SendMail(_systemService.GetContactMailMessage());
                    _gAnalytics.SendEvent("Rating", "true", "");
                }
                else
                {
                    // Declining also sets the flag, this time saving it with a 14-day span.
                    await _settingsService.Save(reviewDisabledKey, true, TimeSpan.FromDays(14));
                    _gAnalytics.SendEvent("Rating", "false", "");
                }
            }

            // The counter rises on every call, including calls that showed the prompt.
            dialogueOpened++;
            await _settingsService.Save(dialogueOpenedKey, dialogueOpened);
        }

        public async Task Reset()
        {
            // Only the flag is cleared and the counter keeps its value, so once the counter is
            // past 6 the next RateApp call prompts right away.
            await _settingsService.Save(reviewDisabledKey, false);
            _gAnalytics.SendEvent("Rating", "reset", "");
        }
    }
}
