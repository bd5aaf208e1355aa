using System;
using System.ComponentModel;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.ViewPager.Widget;
using Quaterio.Droid.Adapters;
using Quaterio.Droid.ClickListeners;
using Quaterio.Droid.Fragments;
using Quaterio.Droid.Tools;
using Quaterio.Droid.Views;
using Quaterio.Shared.Mvvm;
using Quaterio.Shared.Navigation;
using Quaterio.Shared.Services;
using Quaterio.Shared.Strings;
using Quaterio.Shared.Tools;
using Quaterio.Shared.ViewModel;
using GalaSoft.MvvmLight.Ioc;
using Toolbar = AndroidX.AppCompat.Widget.Toolbar;

namespace Quaterio.Droid.Activities
{
    /// <summary>
    /// The main screen: the Highlight, Interviews, Videos, More and Recent tabs in a pager, all bound
    /// to VM, and the toolbar's Search, Playlist, Settings, About and Purchase entries.
    /// </summary>
    [Activity(ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize)]
    public class MainActivity : BaseActivity
    {
        private RecentFragment _recentFragment;
        private RecentsAdapter _recentsAdapter;
        private Tab[] _tabs;
        private TabsAdapter _tabsAdapter;

        public MainPageViewModel VM => ViewModel as MainPageViewModel;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            ViewModel = SimpleIoc.Default.GetNewInstance<MainPageViewModel>();

            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.activity_main);

            Toolbar toolbar = FindViewById<Toolbar>(Resource.Id.toolbar);
            if (toolbar != null)
            {
                SetSupportActionBar(toolbar);
            }

            _recentFragment = new RecentFragment();
            _tabs = new[]
            {
                new Tab { Fragment = new HighlightFragment() },
                new Tab { Fragment = new InterviewsFragment() },
                new Tab { Fragment = new VideosFragment() },
                new Tab { Fragment = new MoreFragment() },
                new Tab { Fragment = _recentFragment },
            };
            SetTabTitles();
            var pager = FindViewById<ViewPager>(Resource.Id.pager);
            // Every tab stays alive, so the Recent list exists before it is first shown.
            pager.OffscreenPageLimit = _tabs.Length - 1;
            pager.Adapter = _tabsAdapter = new TabsAdapter(this, SupportFragmentManager, _tabs);

            VM.PropertyChanged += VM_PropertyChanged;
            SimpleIoc.Default.GetInstance<ISettingsService>().LanguagesRefreshed += Settings_LanguagesRefreshed;
        }

        protected override void OnDestroy()
        {
            SimpleIoc.Default.GetInstance<ISettingsService>().LanguagesRefreshed -= Settings_LanguagesRefreshed;
            base.OnDestroy();
        }

        private void SetTabTitles()
        {
            _tabs[0].Title = QuaterioStrings.MainTab_Highlight;
            _tabs[1].Title = QuaterioStrings.MainTab_Interviews;
            _tabs[2].Title = QuaterioStrings.MainTab_Videos;
            _tabs[3].Title = QuaterioStrings.MainTab_More;
            _tabs[4].Title = QuaterioStrings.MainTab_Recent;
        }

        /// <summary>The app language changed in Settings: the tabs, the menu and the More rows take the new one.</summary>
        private void Settings_LanguagesRefreshed(object sender, EventArgs e)
        {
            SetTabTitles();
            VM.RefreshMoreRows();
            _tabsAdapter.UpdateTitles();
            InvalidateOptionsMenu();
        }

        private void VM_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(VM.Recents))
            {
                FillRecents();
            }
        }

        /// <summary>
        /// The highlight's description is HTML whose links name lessons; a tapped link opens its
        /// lesson.
        /// </summary>
        private void ShowHighlightDescription()
        {
            var description = FindViewById<TextView>(Resource.Id.highlight_description);
            var highlight = VM.Highlight;
            if (description == null || highlight == null)
            {
                return;
            }

            description.TextFormatted = highlight.DescriptionHtml.GetHtml();
            description.MovementMethod = new BetterLinkMovementMethod().SetOnLinkClickListener(new GeneralLinkClickListener(url =>
                SimpleIoc.Default.GetInstance<IDialogueService>().OpenDialogueByNavigationParameter(url).FireAndForgetSafeAsync()));
        }

        /// <summary>
        /// The fragment makes a new adapter each time its view is made, so a new one gets the click
        /// handler before it is filled.
        /// </summary>
        private void FillRecents()
        {
            var adapter = _recentFragment.Adapter;
            if (adapter == null)
            {
                return;
            }

            if (adapter != _recentsAdapter)
            {
                _recentsAdapter = adapter;
                adapter.ItemClick += (sender, position) =>
                    VM.HandleRecentDialogueItemClick(sender, new AdapterView.ItemClickEventArgs(null, null, position, position));
            }

            adapter.AddItems(VM.Recents);
        }

        /// <summary>
        /// The view model has loaded its tabs by now. A reminder notification opens this screen with
        /// the page to show on top of it, e.g. "reminder" for the Reminder page.
        /// </summary>
        protected override void OnNavigatedReady(NavigationModeShared navigationMode)
        {
            FillRecents();
            ShowHighlightDescription();

            var launch = Intent?.GetStringExtra(Extras.Launch);
            if (navigationMode == NavigationModeShared.New && !string.IsNullOrEmpty(launch))
            {
                SimpleIoc.Default.GetInstance<INavigationServiceEx>().Navigate(Pages.GetPageFromArgument(launch));
            }
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.main_menu, menu);
            menu.FindItem(Resource.Id.action_search).SetTitle(QuaterioStrings.Menu_Search);
            menu.FindItem(Resource.Id.action_playlist).SetTitle(QuaterioStrings.Playlist);
            menu.FindItem(Resource.Id.action_Translate).SetTitle(QuaterioStrings.Translate);
            menu.FindItem(Resource.Id.action_settings).SetTitle(QuaterioStrings.Menu_Settings);
            menu.FindItem(Resource.Id.action_about).SetTitle(QuaterioStrings.Menu_About);
            menu.FindItem(Resource.Id.action_purchase).SetTitle(QuaterioStrings.Menu_Purchase);

            return base.OnCreateOptionsMenu(menu);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Resource.Id.action_search)
            {
                VM.OpenSearchCommand.Execute(null);
            }
            else if (item.ItemId == Resource.Id.action_playlist)
            {
                VM.OpenPlaylistCommand.Execute(null);
            }
            else if (item.ItemId == Resource.Id.action_Translate)
            {
                VM.OpenTranslateCommand.Execute(null);
            }
            else if (item.ItemId == Resource.Id.action_settings)
            {
                VM.OpenSettingsCommand.Execute(null);
            }
            else if (item.ItemId == Resource.Id.action_about)
            {
                VM.OpenAboutCommand.Execute(null);
            }
            else if (item.ItemId == Resource.Id.action_purchase)
            {
                VM.OpenPurchaseCommand.Execute(null);
            }

            return base.OnOptionsItemSelected(item);
        }
    }
}
