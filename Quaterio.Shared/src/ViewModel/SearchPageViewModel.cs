/*
 * Searches dialogues and shows the results, with the feature gated by the pro license. Users
 * without it get a popup after every search and on returning to the page. The popup either opens
 * the purchase page or navigates back. Clicking a result opens that dialogue through the dialogue
 * service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Quaterio.Shared.Model;
using Quaterio.Shared.Mvvm;
using Quaterio.Shared.Navigation;
using Quaterio.Shared.Services;
using static Quaterio.Shared.Services.Analytics;
using Quaterio.Shared.Strings;
using Quaterio.Shared.Tools;

namespace Quaterio.Shared.ViewModel
{
    public class SearchPageViewModel : VMBase
    {
        private readonly INavigationServiceEx _navigationService;
        private readonly IQuaterioApiService _api;
        private readonly IPurchaseService _purchaseService;
        private readonly IPopupService _popupService;
        private readonly IGAnalyticsService _gAnalyticsService;
        private readonly IDialogueService _dialogueService;

        public SearchPageViewModel(INavigationServiceEx navigationService, IQuaterioApiService api, IPurchaseService purchaseService, IPopupService popupService, IGAnalyticsService gAnalyticsService, IDialogueService dialogueService)
        {
            this.PageName = Pages.Search;

            this._navigationService = navigationService;
            this._api = api;
            this._purchaseService = purchaseService;
            this._popupService = popupService;
            this._gAnalyticsService = gAnalyticsService;
            this._dialogueService = dialogueService;
        }

        bool _IsProLicense;
        public bool IsProLicense
        {
            get => this._IsProLicense;
            set => this.Set(ref this._IsProLicense, value);
        }

        IEnumerable<DialogueViewModel> _SearchResults;
        public IEnumerable<DialogueViewModel> SearchResults
        {
            get => this._SearchResults;
            set => this.Set(ref this._SearchResults, value);
        }

        public override async Task OnNavigatedTo(object parameter, NavigationModeShared mode)
        {
            // The license is refreshed on every arrival. After a purchase, returning here finds
            // IsProLicense true and the popup is skipped.
            await this.CheckProVersion();

            if (mode == NavigationModeShared.New)
            {
                // A New navigation clears results from an earlier visit.
                this.SearchResults = null;
            }
            else if (mode == NavigationModeShared.Back)
            {
                // Example: a user who leaves the purchase page without buying comes back and sees
                // the prompt again. Cancelling it leaves this page.
                await this.TryPopPurchaseDialog();
            }
        }

        async Task CheckProVersion()
        {
            this.IsProLicense = await this._purchaseService.CheckProduct(this._purchaseService.UpgradeToProProductKey);
        }

        async Task TryPopPurchaseDialog()
        {
            if (this.IsProLicense)
                return;

            // Only the primary button opens the purchase page; any other result navigates back.
            var shouldPopPurchaseScreen = await this._popupService.ShowAsync(this.Strings.ProFeatureMessage, this.Strings.ProFeatureTitle, this.Strings.ProFeatureBuy, this.Strings.Cancel);

            if (shouldPopPurchaseScreen == PopupResult.Primary)
            {
                this._gAnalyticsService.SendEvent(Events.PurchaseOpenedFrom, Actions.PurchaseOpenedFrom.Search);
                this._navigationService.Navigate(Pages.Purchase);
            }
            else
            {
                this._navigationService.GoBack();
            }
        }

        /// <summary>
        /// The query must be at least 3 characters after trimming. For example, "  ab " becomes
        /// "ab" and is ignored, while " abc" is searched. A null result from the API leaves
        /// SearchResults null.
        /// </summary>
        public async Task Search(string query)
        {
            if (string.IsNullOrEmpty(query))
                return;

            query = query.Trim();

            if (query.Length < 3)
                return;

            this.IsBusy = true;
            
            var results = await this._api.SearchDialogues(query);
            this.SearchResults = results?.Select(x => new DialogueViewModel(x, this.IsProLicense)).ToList();

            this.IsBusy = false;

            // The prompt comes after the results are assigned, so users without the license see
            // them behind the popup.
            await this.TryPopPurchaseDialog();
        }

        /// <summary>
        /// Position is read dynamically from the event argument. An index outside the results gives
        /// null, and the dialogue service is then called with a null model.
        /// </summary>
        public void HandleDialogueItemClick(object sender, object e)
        {
            int ix = ((dynamic)e).Position;

            var dialogItem = this.SearchResults.ElementAtOrDefault(ix);

            this._dialogueService.Open(dialogItem?.Model).FireAndForgetSafeAsync();
        }
    }
}
