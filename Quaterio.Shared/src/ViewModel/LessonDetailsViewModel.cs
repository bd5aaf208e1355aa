/*
 * Drives a popup where the user picks lessons in two steps: first a list of lesson groups, then
 * the lessons of the chosen group. Initialize reads the pro license and then loads the groups;
 * SelectGroup switches the visible list and loads that group's lessons in the background;
 * SelectLesson toggles a lesson's selection. Each toggle passes through CanChangeSelection, which
 * for free users caps the selection at three lessons and otherwise offers buying pro or watching
 * an ad. Services are resolved from SimpleIoc in the constructor, so they must be registered
 * before this view model is created.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Quaterio.Shared.Mvvm;
using Quaterio.Shared.Navigation;
using Quaterio.Shared.Services;
using Quaterio.Shared.Strings;
using Quaterio.Shared.Tools;
using GalaSoft.MvvmLight.Ioc;
using I18NPortable;

namespace Quaterio.Shared.ViewModel
{
    public class LessonDetailsViewModel : PopupVMBase, IInitializable
    {
        readonly IQuaterioApiService _api;
        readonly IGAnalyticsService _gAnalyticsService;
        readonly IPurchaseService _purchaseService;
        readonly IPopupService _popupService;
        readonly INavigationServiceEx _navigationService;
        readonly IAdService _adService;

        public LessonDetailsViewModel()
        {
            _api = SimpleIoc.Default.GetInstance<IQuaterioApiService>();
            _gAnalyticsService = SimpleIoc.Default.GetInstance<IGAnalyticsService>();
            _purchaseService = SimpleIoc.Default.GetInstance<IPurchaseService>();
            _popupService = SimpleIoc.Default.GetInstance<IPopupService>();
            _navigationService = SimpleIoc.Default.GetInstance<INavigationServiceEx>();
            _adService = SimpleIoc.Default.GetInstance<IAdService>();

            // The popup starts with the group list shown and the lesson list hidden.
            AreGroupsVisible = true;
        }

        IEnumerable<DialogueGroupViewModel> _Groups;
        public IEnumerable<DialogueGroupViewModel> Groups
        {
            get { return _Groups; }
            set { Set(ref _Groups, value); }
        }

        IEnumerable<DialogueViewModel> _Lessons;
        public IEnumerable<DialogueViewModel> Lessons
        {
            get { return _Lessons; }
            set { Set(ref _Lessons, value); }
        }

        bool _AreGroupsVisible;
        public bool AreGroupsVisible
        {
            get { return _AreGroupsVisible; }
            set { Set(ref _AreGroupsVisible, value); }
        }

        bool _AreLessonsVisible;
        public bool AreLessonsVisible
        {
            get { return _AreLessonsVisible; }
            set { Set(ref _AreLessonsVisible, value); }
        }

        bool _IsProLicense;
        public bool IsProLicense
        {
            get { return _IsProLicense; }
            set { Set(ref _IsProLicense, value); }
        }

        int _SelectedLessonCount;
        public int SelectedLessonCount
        {
            get { return _SelectedLessonCount; }
            set { Set(ref _SelectedLessonCount, value); }
        }

        /// <summary>
        /// Also passed as the format argument of the translated limit message.
        /// </summary>
        private readonly int _maxSelectableLessonsInFreeVersion = 3;

        public async Task Initialize()
        {
            // Must run before any lessons load, because IsProLicense is passed into each
            // DialogueViewModel at construction and is read by CanChangeSelection.
            IsProLicense = await _purchaseService.CheckProduct(_purchaseService.UpgradeToProProductKey);

            await GetGroups();
        }

        private async Task GetGroups()
        {
            var lessonGroups = await _api.GetLessonGroups(force: true);
            var dialogueGroupViewModels = lessonGroups.Select(x =>
            {
                var vm = new DialogueGroupViewModel(x);
                return vm;
            }).ToList();
            // Materialized with ToList so that each group view model is created once and the index
            // lookups in SelectGroup see the same instances.
            Groups = dialogueGroupViewModels;
        }

        private async Task GetLessons(int selectedGroup)
        {
            var lessonDetails = await _api.GetLessonDetails(selectedGroup, force: true);
            var dialogueViewModels = lessonDetails.Select(x =>
            {
                var vm = new DialogueViewModel(x, isPro: IsProLicense)
                {
                    IsSelectionEnabled = true
                };
                return vm;
            }).ToList();
            // Materialized so that IsSelected set on these instances persists; with a lazy Select,
            // each enumeration would build new view models and lose the selection.
            Lessons = dialogueViewModels;
        }

        public void SelectAll()
        {
            // Like ClearSelection, this does nothing until a group's lessons have loaded.
            if (Lessons == null)
                return;

            foreach (var lesson in Lessons)
            {
                lesson.IsSelected = true;
            }
        }

        public void ClearSelection()
        {
            if (Lessons == null)
                return;

            foreach (var lesson in Lessons)
            {
                lesson.IsSelected = false;
            }
        }

        public void SelectGroup(dynamic sender, dynamic e)
        {
            // e is dynamic, so Position is resolved at run time; event arguments without a
            // Position property convertible to int throw a runtime binder exception.
            int selectedIndex = e.Position;
            // An out-of-range index yields null and the tap is ignored.
            var selectedGroup = Groups.ElementAtOrDefault(selectedIndex);
            if (selectedGroup == null)
                return;
            // Not awaited: the view switches to the lesson list at once and Lessons is filled
            // later; until then it is null and SelectLesson ignores taps.
            GetLessons(selectedGroup.Model.GroupKey).FireAndForgetSafeAsync();

            AreGroupsVisible = false;
            AreLessonsVisible = true;
        }

        public async Task SelectLesson(dynamic sender, dynamic e)
        {
            // Lessons is null until the group's lessons have loaded.
            if (Lessons == null)
                return;

            int selectedIndex = e.Position;
            // Counted before the toggle, so it reflects the selection prior to this tap.
            var selectedLessonCount = GetSelectedLessonCount();
            var lesson = Lessons.ElementAtOrDefault(selectedIndex);
            if (lesson == null)
                return;

            // The lesson is toggled only when allowed; deselecting is always allowed because the
            // limit check applies only to unselected lessons.
            if (await CanChangeSelection(selectedLessonCount, lesson.IsSelected))
                lesson.IsSelected = !lesson.IsSelected;
        }

        private async Task<bool> CanChangeSelection(int selectedLessonCount, bool lessonIsSelected)
        {
            // Example: a free user with 3 lessons selected who taps an unselected lesson gets the
            // popup, since 3 >= 3; with 2 selected, or when tapping an already selected lesson,
            // the result stays true.
            bool canChangeSelection = true;

            //selected lesson count before the action

            if (!IsProLicense && selectedLessonCount >= _maxSelectableLessonsInFreeVersion && !lessonIsSelected)
            {
                _gAnalyticsService.SendEvent(Analytics.Events.PlaylistAddItems, Analytics.Actions.PlaylistAddItems.MaxSelectableLessonsReached);

                var result = await _popupService.ShowAsync(
                        "MaximumNoItemsCanBeSelectedInFreeVersionContent".Translate(_maxSelectableLessonsInFreeVersion),
                        QuaterioStrings.CannotSelectMore,
                        QuaterioStrings.BuyPro,
                        QuaterioStrings.WatchAds);

                // Choosing to buy opens the purchase page and leaves the selection unchanged.
                if (result == PopupResult.Primary)
                {
                    _gAnalyticsService.SendEvent(Analytics.Events.PlaylistAddItems, Analytics.Actions.PlaylistAddItems.AfterMaxSelectableLessonsReached, Analytics.Labels.PlaylistAddItems.Purchase);

                    _gAnalyticsService.SendEvent(Analytics.Events.PurchaseOpenedFrom, Analytics.Actions.PurchaseOpenedFrom.PlaylistMaxItemsReached);
                    _navigationService.Navigate(Pages.Purchase);
                    canChangeSelection = false;
                }
                else if (result == PopupResult.Secondary)
                {
                    _gAnalyticsService.SendEvent(Analytics.Events.PlaylistAddItems, Analytics.Actions.PlaylistAddItems.AfterMaxSelectableLessonsReached, Analytics.Labels.PlaylistAddItems.WatchAd);
                    // canChangeSelection stays true, so after the ad the lesson is selected; each
                    // watched ad admits one more lesson past the cap, and the next tap over it
                    // shows the popup again.
                    await ShowAd();
                }
                else
                {
                    // Any other result, such as dismissing the popup, blocks the change.
                    _gAnalyticsService.SendEvent(Analytics.Events.PlaylistAddItems, Analytics.Actions.PlaylistAddItems.AfterMaxSelectableLessonsReached, Analytics.Labels.PlaylistAddItems.Cancel);
                    canChangeSelection = false;
                }
            }
            return canChangeSelection;
        }

        private async Task ShowAd()
        {
            await _adService.ShowInterstitial();
        }

        /// <summary>
        /// Called by SelectLesson once Lessons is loaded.
        /// </summary>
        private int GetSelectedLessonCount()
        {
            int selectedLessonCount = 0;
            // Enumerates Lessons directly, so it relies on the null check in SelectLesson.
            foreach (var lesson in Lessons)
            {
                if (lesson.IsSelected)
                    selectedLessonCount += 1;
            }
            return selectedLessonCount;
        }
    }
}
