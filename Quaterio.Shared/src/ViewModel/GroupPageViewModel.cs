/*
 * Drives the page that lists the dialogues of one group. On navigation it resolves the group,
 * checks the pro licence and wraps each dialogue in a DialogueViewModel. It then marks which
 * dialogues are stored offline and, for non-pro users, requests an interstitial ad. A selection
 * mode lets the user pick dialogues and then copy their main audio to the media library, delete
 * their local audio, or download them. A download runs through a setup popup and then a progress
 * popup. The progress popup and the download loop share the _downloadAborted flag. Going back
 * leaves selection mode first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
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
using I18NPortable;

namespace Quaterio.Shared.ViewModel
{   
    public class GroupPageViewModel : Mvvm.VMBase
    {
        private readonly IGAnalyticsService _gAnalyticsService;
        private readonly INavigationServiceEx _navigationService;
        private readonly IQuaterioApiService _api;
        private readonly IPopupService _popupService;
        private readonly IContentService _contentService;
        private readonly IAdService _adService;
        private readonly IPurchaseService _purchaseService;
        private readonly IDialogueService _dialogueService;

        /// <summary>
        /// The group currently shown. It is replaced only when a navigation parameter resolves to a
        /// group, so a string parameter that does not parse as an int leaves the previous group in
        /// place.
        /// </summary>
        private DialogueGroup group;

        /// <summary>
        /// Set to true when the user presses Cancel on the progress popup. Download checks it
        /// before each dialogue and resets it at its start, so an abort stops the loop at the next
        /// item, not during the current one.
        /// </summary>
        private bool _downloadAborted = false;
        private IEnumerable<DialogueViewModel> _Dialogues;
        private string _Title;
        private bool _IsProLicense;
        private bool _IsAdPreparing;

        private bool _IsSelectionEnabled;
        private ICommand _EnableSelectionCommand;
        private ICommand _SelectAllCommand;
        private ICommand _DeleteContentCommand;
        private ICommand _CopyMainAudioCommand;
        private ICommand _ClearSelectionCommand;
        private ICommand _DownloadSetupCommand;
        private DialogueViewModel _SelectedDialogue;

        
        public IEnumerable<DialogueViewModel> Dialogues { get => _Dialogues; set => Set(ref _Dialogues, value); }

        public string Title { get => _Title; set => Set(ref _Title, value); }

        public bool IsProLicense { get => _IsProLicense; set => Set(ref _IsProLicense, value); }

        public bool IsAdPreparing { get => _IsAdPreparing; set => Set(ref _IsAdPreparing, value); }

        public bool IsSelectionEnabled
        {
            get => _IsSelectionEnabled;
            set
            {
                Set(ref _IsSelectionEnabled, value);
                // The message is sent on every assignment, even when the value is unchanged, and
                // it carries the current flag.
                Messenger.Default.Send(new ViewGroupActionsEnabledMessage() { IsEnabled = _IsSelectionEnabled });
            }
        }

        public DialogueViewModel SelectedDialogue
        {
            get => _SelectedDialogue;
            set
            {
                Set(ref _SelectedDialogue, value);
                // Every assignment opens the dialogue without awaiting, even when the same item is
                // set again. OnNavigatedTo assigns null on Back navigation, which passes a null
                // model to Open.
                _dialogueService.Open(_SelectedDialogue?.Model).FireAndForgetSafeAsync();
            }
        }

        /// <summary>
        /// Each command is created on first access and cached in its field, so the view always
        /// binds to the same instance.
        /// </summary>
        public ICommand EnableSelectionCommand => _EnableSelectionCommand ?? (_EnableSelectionCommand = new RelayCommand(() => EnableSelection()));

        public ICommand SelectAllCommand => _SelectAllCommand ?? (_SelectAllCommand = new RelayCommand(() => SelectAll()));

        public ICommand DeleteContentCommand => _DeleteContentCommand ?? (_DeleteContentCommand = new RelayCommand(async () => await DeleteContent()));

        public ICommand CopyMainAudioCommand => _CopyMainAudioCommand ?? (_CopyMainAudioCommand = new RelayCommand(async () => await CopyMainAudio()));

        public ICommand ClearSelectionCommand => _ClearSelectionCommand ?? (_ClearSelectionCommand = new RelayCommand(() => ClearSelection()));

        /// <summary>
        /// DownloadSetup returns a Task that this lambda does not await, so the command returns as
        /// soon as the setup popup is shown.
        /// </summary>
        public ICommand DownloadSetupCommand => _DownloadSetupCommand ?? (_DownloadSetupCommand = new RelayCommand(() => DownloadSetup()));

        public GroupPageViewModel(IGAnalyticsService gAnalyticsService, 
            INavigationServiceEx navigationService, 
            IQuaterioApiService api,
            IPopupService popupService,
            IContentService contentService,
            IAdService adService,
            IPurchaseService purchaseService,
            IDialogueService dialogueService)
        {
            // Identifies this view model as the Group page to the navigation base class.
            PageName = Pages.Group;

            _gAnalyticsService = gAnalyticsService;
            _navigationService = navigationService;
            _api = api;
            _popupService = popupService;
            _contentService = contentService;
            _adService = adService;
            _purchaseService = purchaseService;
            _dialogueService = dialogueService;
        }

        /// <summary>
        /// The licence check runs before the dialogues are built, because IsProLicense is passed
        /// into each DialogueViewModel.
        /// </summary>
        public override async Task OnNavigatedTo(object parameter, NavigationModeShared mode)
        {
            if (mode == NavigationModeShared.Back)
            {
                SelectedDialogue = null;
            }

            await CheckProVersion();

            // A null parameter shows the unknown-group title and an empty list. The offline check
            // and the ad are skipped in that case.
            if (parameter != null)
            {
                if (parameter is DialogueGroup)
                {
                    group = (DialogueGroup)parameter;
                }
                else if (parameter is string)
                {
                    // A string parameter is treated as a group key. For example, "12" selects the
                    // view group whose GroupKey is 12, and a key with no match sets group to null.
                    var groups = await _api.GetViewGroups(false);
                    int key = 0;
                    if (int.TryParse(parameter.ToString(), out key))
                    {
                        group = groups.Where(x => x.GroupKey == key).FirstOrDefault();
                    }
                }

                // Only a New navigation rebuilds the title and list. Other modes keep the existing
                // list and only refresh the offline flags below, so downloads made elsewhere show
                // up on return.
                if (mode == NavigationModeShared.New)
                {
                    if (group is DialogueGroup)
                    {
                        Title = "InterviewsTitle".Translate(group.Title);

                        var dialogues = await _api.GetDialoguesByGroup(group.GroupKey);
                        // A null result returns early, which also skips the ad request and the
                        // offline check.
                        if (dialogues == null) return;

                        var list = new List<DialogueViewModel>();
                        foreach (var item in dialogues)
                        {
                            list.Add(new DialogueViewModel(item, IsProLicense));
                        }
                        Dialogues = list;
                    }
                    else
                    {
                        Title = Strings.UnknownGroup;
                        Dialogues = null;
                    }

                    PrepareAd().FireAndForgetSafeAsync();
                }

                await CheckDialoguesOffline();
            }
            else
            {
                Title = Strings.UnknownGroup;
                Dialogues = null;
            }
        }

        private async Task CheckProVersion()
        {
            IsProLicense = await _purchaseService.CheckProduct(_purchaseService.UpgradeToProProductKey);
        }

        /// <summary>
        /// Pro users never get an ad. IsAdPreparing stays true while the interstitial request is
        /// awaited.
        /// </summary>
        private async Task PrepareAd()
        {
            if (IsProLicense) return;

            IsAdPreparing = true;

            await _adService.RequestInterstitial();

            IsAdPreparing = false;
        }

        /// <summary>
        /// e.Position is used as an index into Dialogues, and an index beyond the list is ignored.
        /// In selection mode a tap toggles the item's selection instead of opening it.
        /// </summary>
        public void HandleDialogueItemClick(dynamic sender, dynamic e)
        {
            int index = e.Position;
            var dialogue = Dialogues.ElementAtOrDefault(index);
            if (dialogue is null)
                return;

            if (dialogue.IsSelectionEnabled)
            {
                dialogue.IsSelected = !dialogue.IsSelected;
                return;
            }

            _dialogueService.Open(dialogue.Model).FireAndForgetSafeAsync();
        }

        /// <summary>
        /// Makes one batched call with every ordinal and gets back a map from ordinal to offline
        /// status. Only dialogues that appear in the map are updated; the others keep their
        /// previous IsAvailableOffline value.
        /// </summary>
        private async Task CheckDialoguesOffline()
        {
            if (Dialogues == null) return;

            IsBusy = true;

            var existings = await _api.CheckFullDialogue(Dialogues.Select(x => x.Ordinal));

            IsBusy = false;

            foreach (var existing in existings)
            {
                var item = Dialogues.FirstOrDefault(x => x.Ordinal == existing.Key);
                if (item != null)
                {
                    item.IsAvailableOffline = existing.Value;
                }
            }
        }

        /// <summary>
        /// Needs at least one selected dialogue and a confirmation. Only main audio files are
        /// collected here (vocabsToo is false), and the copied count returned by the content
        /// service chooses which status popup appears.
        /// </summary>
        public async Task CopyMainAudio()
        {
            if (!AreAnyDialoguesSelected()) return;

            var confirm = await _popupService.ShowAsync(Strings.CopyToMediaLibraryContent,
                Strings.CopyToMediaLibraryTitle,
                Strings.Copy, Strings.Cancel);

            if (confirm != PopupResult.Primary) return;

            var amount = 0;
            if (Dialogues != null)
            {
                var localFiles = await GetLocalFiles(false);

                IsBusy = true;
                amount = await _contentService.CopyContentToMediaLibrary(localFiles);
                IsBusy = false;
            }

            if (amount != 0)
            {
                await _popupService.ShowAsync("SuccessfullyCopiedNoAudioFiles".Translate(amount), Strings.Status, Strings.Ok);
            }
            else
            {
                await _popupService.ShowAsync(Strings.DidNotCopyAnything, Strings.Status, Strings.Ok);
            }
        }

        /// <summary>
        /// Works like CopyMainAudio but passes vocabsToo = true, so vocabulary audio is deleted
        /// together with the main audio.
        /// </summary>
        public async Task DeleteContent()
        {
            if (!AreAnyDialoguesSelected()) return;

            var confirm = await _popupService.ShowAsync(Strings.DoYouReallyWantToDeleteAllAudioContent,
                Strings.DeleteAudioContent,
                Strings.Delete, Strings.Cancel);

            if (confirm != PopupResult.Primary) return;

            var amount = 0;
            if (Dialogues != null)
            {
                var localFiles = await GetLocalFiles(true);

                IsBusy = true;
                amount = await _contentService.DeleteContent(localFiles);
                IsBusy = false;
            }

            if (amount != 0)
            {
                await _popupService.ShowAsync("SuccessfullyDeletedNoAudioFiles".Translate(amount), Strings.Status, Strings.Ok);
            }
            else
            {
                await _popupService.ShowAsync(Strings.DidNotDeleteAnything, Strings.Status, Strings.Ok);
            }
        }

        /// <summary>
        /// Collects the local audio files of the selected dialogues. Only dialogues whose ordinal
        /// is in the offline map with the value true are fetched in full. Each contributes its main
        /// audio to the dialogue folder and, with vocabsToo, every non-null vocabulary audio to the
        /// vocab folder. For example, with two selected dialogues where one is offline and has
        /// three vocabularies, the result holds 4 files with vocabsToo and 1 file without it.
        /// </summary>
        private async Task<List<LocalFile>> GetLocalFiles(bool vocabsToo)
        {
            var localFiles = new List<LocalFile>();

            // This query is deferred, so it is evaluated again in each of the two loops below.
            var selected = Dialogues.Where(x => x.IsSelected);

            var existings = await _api.CheckFullDialogue(selected.Select(x => x.Ordinal));

            foreach (var item in selected)
            {
                var existsOffline = false;
                if (existings.TryGetValue(item.Ordinal, out existsOffline))
                {
                    if (existsOffline)
                    {
                        var dialogue = await _api.GetFullDialogue(item.Ordinal);
                        if (dialogue != null)
                        {
                            localFiles.Add(new LocalFile()
                            {
                                Uri = dialogue.AudioUrl.SafeToUri(),
                                Folder = ContentFolders.AudioDialogueFolder
                            });

                            if (vocabsToo && dialogue.Vocabularies != null)
                            {
                                foreach (var vocab in dialogue.Vocabularies)
                                {
                                    if (vocab != null)
                                    {
                                        localFiles.Add(new LocalFile()
                                        {
                                            Uri = vocab.AudioUrl.SafeToUri(),
                                            Folder = ContentFolders.AudioVocabFolder
                                        });
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return localFiles;
        }

        /// <summary>
        /// Selects every dialogue and turns on selection mode, for both each item and the page.
        /// </summary>
        public void SelectAll()
        {
            if (Dialogues != null)
            {
                foreach (var item in Dialogues)
                {
                    item.IsSelected = true;
                    item.IsSelectionEnabled = true;
                }

                IsSelectionEnabled = true;
            }
        }

        /// <summary>
        /// Acts as a toggle. When selection mode is already on it is turned off; otherwise it is
        /// turned on with nothing selected.
        /// </summary>
        public void EnableSelection()
        {
            if (IsSelectionEnabled)
            {
                DisableSelection();
                return;
            }

            if (Dialogues != null)
            {
                foreach (var item in Dialogues)
                {
                    item.IsSelected = false;
                    item.IsSelectionEnabled = true;
                }

                IsSelectionEnabled = true;
            }
        }

        /// <summary>
        /// Unselects every item but leaves selection mode on.
        /// </summary>
        public void ClearSelection()
        {
            if (Dialogues != null)
            {
                foreach (var item in Dialogues)
                {
                    item.IsSelected = false;
                }
            }
        }

        public void DisableSelection()
        {
            if (Dialogues != null)
            {
                foreach (var item in Dialogues)
                {
                    item.IsSelected = false;
                    item.IsSelectionEnabled = false;
                }
            }
            // This runs even when Dialogues is null, so the actions-enabled message is still sent
            // with false.
            IsSelectionEnabled = false;
        }

        /// <summary>
        /// Download is started without awaiting it, so the progress popup can be shown while it
        /// runs. The progress popup's only button is Cancel, so a Primary result means the user
        /// aborted, and the loop stops at its next check.
        /// </summary>
        public async Task DownloadSetup()
        {
            if (!AreAnyDialoguesSelected()) return;

            var downloadSetup = new InterviewDownloadSetupViewModel();
            var result = await _popupService.ShowAsync(downloadSetup, Strings.DownloadSetup, Strings.Download, Strings.Cancel);
            if (result == PopupResult.Primary)
            {
                var downloadStanding = new InterviewDownloadStandingViewModel();

                Download(downloadSetup, downloadStanding).FireAndForgetSafeAsync();

                var downloadResult = await _popupService.ShowAsync(downloadStanding , Strings.DownloadInProgress, Strings.Cancel);
                if (downloadResult == PopupResult.Primary)
                {
                    _downloadAborted = true;
                }
            }
        }

        private bool AreAnyDialoguesSelected()
        {
            // A null Dialogues counts as zero selected, which shows the notification and returns
            // false.
            var count = Dialogues?.Count(x => x.IsSelected) ?? 0;
            if (count == 0)
            {
                _popupService.ShowNotification(Strings.PleaseSelectAtLeastOneItem);
                return false;
            }

            return true;
        }

        private async Task Download(InterviewDownloadSetupViewModel downloadSetup, InterviewDownloadStandingViewModel downloadStanding)
        {
            _downloadAborted = false;

            var counter = 0;
            if (Dialogues != null)
            {
                var selected = Dialogues.Where(x => x.IsSelected).ToList();

                // The progress text has the form "done / total", for example "0 / 3" before the
                // first item and "3 / 3" at the end.
                downloadStanding.DownloadStanding = counter.ToString() + " / " + selected.Count.ToString();

                downloadStanding.NumberOfSelected = selected.Count;

                // The label records the chosen options. For example, both options give
                // "BaseData_MainAudio_VocabAudio" and neither gives "BaseData". The selected count
                // is sent as the event value.
                var eventLabel = "BaseData";
                if (downloadSetup.DownloadMainAudio) eventLabel += "_MainAudio";
                if (downloadSetup.DownloadVocabAudio) eventLabel += "_VocabAudio";
                _gAnalyticsService.SendEvent("DownloadDialogues", eventLabel, string.Empty, selected.Count());

                foreach (var item in selected)
                {
                    if (_downloadAborted)
                    {
                        // An abort hides the popup and returns at once, so the offline flags are
                        // not refreshed for items already downloaded.
                        _popupService.Hide();
                        return;
                    }

                    await item.Download(downloadSetup.DownloadMainAudio, downloadSetup.DownloadVocabAudio);

                    counter++;
                    downloadStanding.NumberOfDownloaded = counter;
                    downloadStanding.DownloadStanding = counter.ToString() + " / " + selected.Count().ToString();
                }

                // The popup stays up for one second with the final count before it is hidden, and
                // then the offline flags are reloaded.
                await Task.Delay(1000);
                _popupService.Hide();

                await CheckDialoguesOffline();
            }

        }

        /// <summary>
        /// While selection mode is on, Back only leaves selection mode, and false cancels the
        /// navigation.
        /// </summary>
        public override bool AllowGoBack()
        {
            if (IsSelectionEnabled)
            {
                DisableSelection();
                return false;
            }
            return true;
        }
    }
}
