/*
 * Opens dialogues, either from a Dialogue object or from a link string, and on Android sometimes
 * puts an interstitial ad in front for users without Pro. A link is rewritten to http, its first
 * integer path segment is taken as the group id, and the group's dialogues from the API are
 * matched by URL. Open checks Pro status and then uses ShouldShowAd, which counts down free opens
 * stored in IStateService under RemainingFreeOpensKey. Next it either shows the ad, asks the user
 * through a popup, or goes straight to the dialogue page.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Quaterio.Shared.Model;
using Quaterio.Shared.Navigation;
using Quaterio.Shared.Strings;

namespace Quaterio.Shared.Services
{
    public class DialogueService : IDialogueService
    {
        /// <summary>
        /// The counter starts at 2 and is reset to 2 each time an ad becomes due.
        /// </summary>
        const int RemainingFreeOpensDefault = 2;
        const int RemainingFreeOpensMinimum = 0;
        public string RemainingFreeOpensKey => nameof(RemainingFreeOpensKey);        

        readonly IQuaterioApiService _api;
        readonly IPurchaseService _purchaseService;
        readonly ISettingsService _settingsService;
        readonly IGAnalyticsService _gAnalyticsService;
        readonly IPopupService _popupService;
        readonly INavigationServiceEx _navigationService;
        readonly IStateService _stateService;
        readonly IDeviceTypeService _deviceTypeService;
        readonly IAdService _adService;
        readonly BindableQuaterioStrings _bindableQuaterioStrings;
        
        public DialogueService(IQuaterioApiService api, 
            IPurchaseService purchaseService, 
            ISettingsService settingsService, 
            IGAnalyticsService gAnalyticsService, 
            IPopupService popupService, 
            INavigationServiceEx navigationService, 
            IStateService stateService, 
            IDeviceTypeService deviceTypeService, 
            IAdService adService, 
            BindableQuaterioStrings bindableQuaterioStrings)
        {
            _api = api;
            _purchaseService = purchaseService;
            _settingsService = settingsService;
            _gAnalyticsService = gAnalyticsService;
            _popupService = popupService;
            _navigationService = navigationService;
            _stateService = stateService;
            _deviceTypeService = deviceTypeService;
            _adService = adService;
            _bindableQuaterioStrings = bindableQuaterioStrings;
        }


        public async Task<Dialogue> GetDialogueByNavigationParameter(string data)
        {
            if (data == null)
            {
                return null;
            }

            // The rewritten string is what gets compared with Dialogue.Url. When split on '/', the
            // first segment that parses as an int is the group id, e.g. segments "http:",
            // "lesson", "42", "7" give 42.
            var uri = data.Replace("quaterio-dialogue", "http");
            var urisplit = uri.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            var groupId = 0;
            foreach (var item in urisplit)
            {
                // A failed TryParse sets groupId to 0, so if no segment parses, the loop ends with
                // 0.
                if (int.TryParse(item, out groupId))
                    break;                
            }
            // A group id of 0 means nothing usable was found, including a segment that is
            // literally "0". Negative numbers pass this check.
            if (groupId == 0)
            {
                return null;
            }

            var linkedDialogues = await _api.GetDialoguesByGroup(groupId, false);
            // A null list gives null. Matching compares the whole rewritten string, ignoring case,
            // and the first match wins.
            var dialogue = linkedDialogues?.Where(x => x.Url.Equals(uri, StringComparison.OrdinalIgnoreCase))?.FirstOrDefault();
            return dialogue;
        }

        public async Task OpenDialogueByNavigationParameter(string navigationParameter)
        {
            var dialogue = await GetDialogueByNavigationParameter(navigationParameter);
            await Open(dialogue);
        }

        public async Task Open(Dialogue dialogue)
        {
            if (dialogue == null)
                return;
            
            // Pro status is read first because ShouldShowAd changes the counter only for users
            // without Pro on Android.
            var isPro = await _purchaseService.CheckProduct(_purchaseService.UpgradeToProProductKey);
            if (ShouldShowAd(isPro))
            {
                // The snooze flag lasts seven days after the user picks "watch ads". While it is
                // set, the ad plays without asking first.
                var alreadySnoozed = await _settingsService.Get(_settingsService.SnoozeAdMessageKey, false);
                if (alreadySnoozed)
                {
                    _gAnalyticsService.SendEvent("InterstitialMessage", "AlreadySnoozed", "");
                    // After the ad, control falls through to the navigation at the end.
                    await ShowAd(dialogue);
                }
                else
                {
                    _gAnalyticsService.SendEvent("InterstitialMessage", "Show", "");
                    var dialogueResult = await _popupService.ShowAsync(_bindableQuaterioStrings.PleaseDonateDevelopmentByWatchingAds,
                                                        _bindableQuaterioStrings.WatchAdToOpenLesson,
                                                        _bindableQuaterioStrings.WatchAds,
                                                        _bindableQuaterioStrings.BuyPro);
                    if (dialogueResult == PopupResult.Primary)
                    {
                        _gAnalyticsService.SendEvent("InterstitialMessage", "WatchAd", "");
                        // The snooze is saved before the ad plays, so later ad-due opens skip this
                        // popup.
                        await _settingsService.Save(_settingsService.SnoozeAdMessageKey, true, TimeSpan.FromDays(7));
                        await ShowAd(dialogue);
                    }
                    else
                    {
                        // Secondary is the Buy Pro button, which sends the user to the purchase
                        // page instead of the dialogue.
                        if (dialogueResult == PopupResult.Secondary)
                        {
                            _gAnalyticsService.SendEvent("InterstitialMessage", "Purchase", "");
                            _gAnalyticsService.SendEvent(Analytics.Events.PurchaseOpenedFrom, Analytics.Actions.PurchaseOpenedFrom.DialogueInterstitial);                    
                            _navigationService.Navigate(Pages.Purchase);
                            return;
                        }

                        _gAnalyticsService.SendEvent("InterstitialMessage", "None", "");
                        //None
                        _stateService.SetState(RemainingFreeOpensKey, RemainingFreeOpensMinimum);
                        return;
                    }
                }
            }

           
            // Reached when no ad is due, or after an ad has been shown.
            _navigationService.Navigate(Pages.Dialogue, dialogue);
        }

        /// <summary>
        /// Has side effects, since each call changes the stored counter. Trace from the default:
        /// the first open stores 1 and returns false, the second stores 0 and returns false, and
        /// the third resets it to 2 and returns true. So every third open needs an ad.
        /// </summary>
        private bool ShouldShowAd(bool isPro)
        {
            if (_deviceTypeService.DevicePlatform != Platform.Android) 
                return false;

            if (isPro)
                return false;
            

            var remainingFreeOpens = _stateService.GetState(RemainingFreeOpensKey, RemainingFreeOpensDefault);

            if (remainingFreeOpens > (RemainingFreeOpensMinimum))
            {
                remainingFreeOpens--;
                _stateService.SetState(RemainingFreeOpensKey, remainingFreeOpens);
                return false;
            }
            else
            {
                _stateService.SetState(RemainingFreeOpensKey, RemainingFreeOpensDefault);
                return true;
            }
        }

        /// <summary>
        /// Logs the dialogue's ordinal and then awaits the interstitial. The result of the ad is
        /// not checked before the caller navigates.
        /// </summary>
        private async Task ShowAd(Dialogue dialogue)
        {
            _gAnalyticsService.SendEvent("ShowingInterstitialAd", dialogue.Ordinal.ToString());
            await _adService.ShowInterstitial();
        }
    }
}
