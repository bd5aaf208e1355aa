/*
 * Fills the main screen's lists from IQuaterioApiService and turns taps on them into navigation or
 * the opening of a dialogue. OnNavigatedTo first reads Pro ownership into _isPro. On a New
 * navigation it then loads each list with one awaited API call after another, passing _isPro to
 * every dialogue and lesson row it builds. A RefreshRecentsMessage from anywhere reloads only the
 * recents. Each tap handler turns the platform event's Position into an index into the matching
 * list, and a missing list or an index outside it does nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Input;
using Quaterio.Shared.Messages;
using Quaterio.Shared.Model;
using Quaterio.Shared.Mvvm;
using Quaterio.Shared.Navigation;
using Quaterio.Shared.Services;
using Quaterio.Shared.Tools;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;

namespace Quaterio.Shared.ViewModel
{
    /// <summary>
    /// The main screen's tabs: the week's highlight and its dialogues, dialogue and video groups,
    /// recent lessons, random dialogues, expressions and phrasal verbs, and the toolbar pages.
    /// </summary>
    public class MainPageViewModel : VMBase
    {
        private readonly INavigationServiceEx _navigationService;
        private readonly IQuaterioApiService _api;
        private readonly IPurchaseService _purchaseService;
        private readonly IDialogueService _dialogueService;
        private readonly IGAnalyticsService _gAnalyticsService;

        /// <summary>
        /// Read on each visit and handed to rows when they are built; rows built earlier keep the
        /// value they got.
        /// </summary>
        private bool _isPro;
        private HighlightViewModel _Highlight;
        private IEnumerable<DialogueViewModel> _HighlightDialogues;
        private IEnumerable<DialogueViewModel> _RandomDialogues;
        private IEnumerable<LessonViewModel> _Recents;
        private IEnumerable<DialogueGroupViewModel> _DialogueGroups;
        private IEnumerable<VideoGroup> _VideoGroups;
        private IEnumerable<ExpressionViewModel> _RandomVocabularies;
        private IEnumerable<ExpressionViewModel> _RandomPhrasalVerbs;
        private ICommand _OpenGrammarsCommand;
        private ICommand _OpenSearchCommand;
        private ICommand _OpenSettingsCommand;
        private ICommand _OpenAboutCommand;
        private ICommand _OpenPurchaseCommand;
        private ICommand _OpenPlaylistCommand;
        private ICommand _OpenTranslateCommand;

        public HighlightViewModel Highlight { get => _Highlight; set => Set(ref _Highlight, value); }

        public IEnumerable<DialogueViewModel> HighlightDialogues { get => _HighlightDialogues; set => Set(ref _HighlightDialogues, value); }

        public IEnumerable<DialogueViewModel> RandomDialogues { get => _RandomDialogues; set => Set(ref _RandomDialogues, value); }

        public IEnumerable<LessonViewModel> Recents { get => _Recents; set => Set(ref _Recents, value); }

        public IEnumerable<DialogueGroupViewModel> DialogueGroups { get => _DialogueGroups; set => Set(ref _DialogueGroups, value); }

        public IEnumerable<VideoGroup> VideoGroups { get => _VideoGroups; set => Set(ref _VideoGroups, value); }

        /// <summary>Random expressions, the last row a MoreExpressionViewModel.</summary>
        public IEnumerable<ExpressionViewModel> RandomVocabularies { get => _RandomVocabularies; set => Set(ref _RandomVocabularies, value); }

        public IEnumerable<ExpressionViewModel> RandomPhrasalVerbs { get => _RandomPhrasalVerbs; set => Set(ref _RandomPhrasalVerbs, value); }

        /// <summary>
        /// Each command is built on first read and cached in its field, so later reads return the
        /// same instance.
        /// </summary>
        public ICommand OpenGrammarsCommand => _OpenGrammarsCommand ?? (_OpenGrammarsCommand = new RelayCommand(() => _navigationService.Navigate(Pages.Grammars)));

        public ICommand OpenSearchCommand => _OpenSearchCommand ?? (_OpenSearchCommand = new RelayCommand(() => _navigationService.Navigate(Pages.Search)));

        public ICommand OpenSettingsCommand => _OpenSettingsCommand ?? (_OpenSettingsCommand = new RelayCommand(() => _navigationService.Navigate(Pages.Settings)));

        public ICommand OpenAboutCommand => _OpenAboutCommand ?? (_OpenAboutCommand = new RelayCommand(() => _navigationService.Navigate(Pages.About)));

        /// <summary>
        /// The analytics event names the main toolbar as the source before the purchase page opens;
        /// the settings page sends the same event with its own source.
        /// </summary>
        public ICommand OpenPurchaseCommand => _OpenPurchaseCommand ?? (_OpenPurchaseCommand = new RelayCommand(() =>
        {
            _gAnalyticsService.SendEvent(Analytics.Events.PurchaseOpenedFrom, Analytics.Actions.PurchaseOpenedFrom.MainToolbar, "", 0);
            _navigationService.Navigate(Pages.Purchase);
        }));

        public ICommand OpenPlaylistCommand => _OpenPlaylistCommand ?? (_OpenPlaylistCommand = new RelayCommand(() => _navigationService.Navigate(Pages.Playlist)));

        public ICommand OpenTranslateCommand => _OpenTranslateCommand ?? (_OpenTranslateCommand = new RelayCommand(() => _navigationService.Navigate(Pages.Translate)));

        public MainPageViewModel(INavigationServiceEx navigationService, IQuaterioApiService api, IPurchaseService purchaseService, IDialogueService dialogueService, IGAnalyticsService gAnalyticsService)
        {
            PageName = Pages.Main;

            _navigationService = navigationService;
            _api = api;
            _purchaseService = purchaseService;
            _dialogueService = dialogueService;
            _gAnalyticsService = gAnalyticsService;

            // The messenger holds this model as recipient, and each message rebuilds the recents
            // with the _isPro value read on the latest visit.
            Messenger.Default.Register<RefreshRecentsMessage>(this, async m => await LoadRecents());
        }

        /// <summary>
        /// The licence is checked on every visit, so recents read again later carry the current
        /// one; the tabs are loaded on a new navigation only.
        /// </summary>
        public override async Task OnNavigatedTo(object parameter, NavigationModeShared mode)
        {
            _isPro = await _purchaseService.CheckProduct(_purchaseService.UpgradeToProProductKey);

            // Back and other modes keep the lists already shown; only _isPro was refreshed.
            if (mode != NavigationModeShared.New)
                return;

            // IsBusy stays true across every load below and is cleared only after the last list is
            // set.
            IsBusy = true;

            var highlight = await _api.GetHighlight(DateTime.Now);
            // A null highlight clears Highlight, and its empty description then yields no
            // ordinals, so HighlightDialogues keeps its earlier value.
            Highlight = highlight == null ? null : new HighlightViewModel(highlight);
            // The highlight names its lessons as links ending in their ordinal, e.g. ".../dialogue-11".
            var ordinals = Regex.Matches(highlight?.Description ?? string.Empty, @"¤[^|]*/\D*(\d+)").Cast<Match>().Select(x => x.Groups[1].Value);
            // e.g. links ending in dialogue-11 and dialogue-12 give the request "11,12"; with no
            // links the call is skipped.
            if (ordinals.Any())
                HighlightDialogues = (await _api.GetDialoguesForHighlights(string.Join(",", ordinals)))?.Select(x => new DialogueViewModel(x, _isPro)).ToList();

            // A null API result leaves the list null rather than empty; ToList builds the row
            // models once, so every read gets the same instances.
            DialogueGroups = (await _api.GetViewGroups())?.Select(x => new DialogueGroupViewModel(x)).ToList();
            // Video groups are kept as the API's models, so the tap handler navigates with the
            // group itself, where dialogue groups pass group.Model.
            VideoGroups = await _api.GetVideoGroups();
            // Awaited here so the recents load in turn with the other lists; the same method
            // serves the refresh message.
            await LoadRecents();
            RandomDialogues = (await _api.GetRandomDialogues())?.Select(x => new DialogueViewModel(x, _isPro)).ToList();
            // The More row is always appended, so even a null result gives a one-row list.
            RandomVocabularies = WithMoreRow(await _api.GetRandomVocabularies());
            RandomPhrasalVerbs = WithMoreRow(await _api.GetRandomPhrasalVerbs());

            IsBusy = false;
        }

        private async Task LoadRecents()
        {
            Recents = (await _api.GetRecents())?.Select(x => new LessonViewModel(x, _isPro)).ToList();
        }

        private List<ExpressionViewModel> WithMoreRow(IEnumerable<string> expressions)
        {
            // A null list counts as empty.
            var list = (expressions ?? Enumerable.Empty<string>()).Select(x => new ExpressionViewModel { Expression = x }).ToList();
            // e.g. three expressions make four rows, the fourth at index 3 being the More row that
            // OpenExpression turns into the list page.
            list.Add(new MoreExpressionViewModel { Expression = Strings.MoreDotDotDot });
            return list;
        }

        /// <summary>The app language changed: the More rows read the new one.</summary>
        public void RefreshMoreRows()
        {
            // Null lists are skipped, and only the More rows take localized text, so they alone
            // are rewritten.
            foreach (var more in new[] { RandomVocabularies, RandomPhrasalVerbs }.Where(x => x != null).SelectMany(x => x).OfType<MoreExpressionViewModel>())
                more.Expression = Strings.MoreDotDotDot;
        }

        public void HandleDialogueGroupItemClick(object sender, dynamic e)
        {
            // e is read late-bound, so any argument object with a Position convertible to int
            // works here.
            int ix = e.Position;
            var group = DialogueGroups?.ElementAtOrDefault(ix);
            if (group != null)
                _navigationService.Navigate(Pages.Group, group.Model);
        }

        /// <summary>The highlight's list has the highlight card as its header row.</summary>
        public void HandleHighlightDialogueItemClick(dynamic sender, dynamic e)
        {
            // e.g. Position 3 with one header row gives index 2; the header itself gives -1, which
            // ElementAtOrDefault maps to null, so nothing opens.
            int ix = e.Position - sender.HeaderViewsCount;
            OpenDialogue(HighlightDialogues, ix);
        }

        public void HandleRandomDialogueItemClick(object sender, dynamic e)
        {
            int ix = e.Position;
            OpenDialogue(RandomDialogues, ix);
        }

        private void OpenDialogue(IEnumerable<DialogueViewModel> dialogues, int ix)
        {
            // FireAndForgetSafeAsync is called without a handler, so the open runs unawaited and a
            // failure in it is dropped.
            var dialogue = dialogues?.ElementAtOrDefault(ix);
            if (dialogue != null)
                _dialogueService.Open(dialogue.Model).FireAndForgetSafeAsync();
        }

        public void HandleRecentDialogueItemClick(object sender, dynamic e)
        {
            int ix = e.Position;
            // A null list or row short-circuits the whole chain, so no task is started.
            Recents?.ElementAtOrDefault(ix)?.Open().FireAndForgetSafeAsync();
        }

        public void HandleVideoGroupItemClick(object sender, dynamic e)
        {
            int ix = e.Position;
            var group = VideoGroups?.ElementAtOrDefault(ix);
            if (group != null)
                _navigationService.Navigate(Pages.VideoGroup, group);
        }

        public void HandleVocabularyItemClick(object sender, dynamic e)
        {
            int ix = e.Position;
            OpenExpression(RandomVocabularies, ix, Pages.Vocabularies, Pages.Vocabulary, ExpressionsPageViewModel.VocabularyLink);
        }

        public void HandlePhrasalVerbItemClick(object sender, dynamic e)
        {
            int ix = e.Position;
            OpenExpression(RandomPhrasalVerbs, ix, Pages.PhrasalVerbs, Pages.PhrasalVerb, ExpressionsPageViewModel.PhrasalVerbLink);
        }

        private void OpenExpression(IEnumerable<ExpressionViewModel> items, int ix, string listPage, string page, string link)
        {
            var item = items?.ElementAtOrDefault(ix);
            if (item is MoreExpressionViewModel)
                _navigationService.Navigate(listPage);
            else if (item != null)
                _navigationService.Navigate(page, link + item.Expression);
        }
    }
}
