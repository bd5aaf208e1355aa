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
            var tabs = new[]
            {
                new Tab { Title = QuaterioStrings.MainTab_Highlight, Fragment = new HighlightFragment() },
                new Tab { Title = QuaterioStrings.MainTab_Interviews, Fragment = new InterviewsFragment() },
                new Tab { Title = QuaterioStrings.MainTab_Videos, Fragment = new VideosFragment() },
                new Tab { Title = QuaterioStrings.MainTab_More, Fragment = new MoreFragment() },
                new Tab { Title = QuaterioStrings.MainTab_Recent, Fragment = _recentFragment },
            };
            var pager = FindViewById<ViewPager>(Resource.Id.pager);
            // Every tab stays alive, so the Recent list exists before it is first shown.
            pager.OffscreenPageLimit = tabs.Length - 1;
            pager.Adapter = new TabsAdapter(this, SupportFragmentManager, tabs);

            VM.PropertyChanged += VM_PropertyChanged;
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
