/*
 * Decides when to ask the user to rate the app, using two persisted settings: a suppression flag
 * and a count of RateApp calls. Once more than six calls have been counted and the flag is off,
 * RateApp shows a prompt. On acceptance it opens the store review page; otherwise it saves the
 * flag with a 14-day time span. Reset clears the flag so prompting can resume.
 */
using System;
using System.Threading.Tasks;
using Quaterio.Shared.Strings;

namespace Quaterio.Shared.Services
{
    public class RatingService : IRatingService
    {
        // Storage
        private static readonly string reviewDisabledKey = "reviewDisabled";
        private static readonly string dialogueOpenedKey = "dialogueOpened";

        // Services
        private readonly ISettingsService _settingsService;
        private readonly IPopupService _dialogService;
        private readonly IGAnalyticsService _gAnalytics;
        private readonly ISystemService _systemService;

        public RatingService(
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
            var reviewDisabled = await _settingsService.Get<bool>(reviewDisabledKey);

            // A count that was never saved reads as 0.
            var dialogueOpened = await _settingsService.Get<int>(dialogueOpenedKey, defaultValue: 0);
            if (!reviewDisabled)
            {
                // The count read here is the value before this call's increment. Calls one to
                // seven read 0 to 6, so the prompt first appears on the eighth call, which reads
                // 7.
                if (dialogueOpened > 6)
                {
                    var rateResult = await _dialogService.ShowAsync(
                        content: QuaterioStrings.RateQuaterioContent,
                        title: QuaterioStrings.RateQuaterioTitle,
                        primaryButtonLabel: QuaterioStrings.RateItNow,
                        secondaryButtonLabel: QuaterioStrings.NotNow);

                    if (rateResult == PopupResult.Primary)
                    {
                        // The flag is saved before the store is launched, so it stays set even if
                        // the launch throws.
                        await _settingsService.Save(reviewDisabledKey, true);

                        await _systemService.LaunchKnown(SystemActivity.StoreReviewApp);

                        _gAnalytics.SendEvent("Rating", "true", "");
                    }
                    else
                    {
                        // Any result other than Primary, including a dismissed dialog, counts as
                        // declining.
                        await _settingsService.Save(reviewDisabledKey, true, TimeSpan.FromDays(14));

                        _gAnalytics.SendEvent("Rating", "false", "");
                    }
                }
            }

            // The count grows on every call, even while the flag is set. After seven calls, every
            // call made while the flag is off prompts again.
            dialogueOpened++;
            await _settingsService.Save(dialogueOpenedKey, dialogueOpened);
        }

        public async Task Reset()
        {
            await _settingsService.Save(reviewDisabledKey, false);
            _gAnalytics.SendEvent("Rating", "reset", "");
        }
    }
}
