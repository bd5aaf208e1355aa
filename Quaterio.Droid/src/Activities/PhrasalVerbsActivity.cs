/*
 * Shows a paged, scrolling list of phrasal-verb expressions fetched from the view model. A
 * start-letter message clears the adapter, resets the page counter and loads page 0. The scroll
 * listener's load-more event asks for the next page, whose index comes from the adapter's item
 * count. Both paths capture the letter before awaiting and drop the result if the letter changed
 * in the meantime. A search query read from an ActionSearch intent is passed to the view model
 * when navigation is reported ready in New or Reset mode.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.RecyclerView.Widget;
using Quaterio.Droid.Adapters;
using Quaterio.Droid.Tools;
using Strings = Quaterio.Shared.Strings;
using Quaterio.Shared.Messages;
using Quaterio.Shared.Mvvm;
using Quaterio.Shared.Tools;
using Quaterio.Shared.ViewModel;
using GalaSoft.MvvmLight.Ioc;
using GalaSoft.MvvmLight.Messaging;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZhangHai.Android.MaterialProgressBar;
using Toolbar = AndroidX.AppCompat.Widget.Toolbar;
using SearchView = AndroidX.AppCompat.Widget.SearchView;

namespace Quaterio.Droid.Activities
{
    [Activity(LaunchMode = LaunchMode.SingleTop,
        ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize)]
    [MetaData("android.app.default_searchable", Value = "com.example.quaterio.PhrasalVerbsActivity")]
    [IntentFilter(new[] { Android.Content.Intent.ActionSearch, Android.Content.Intent.ActionView }, Categories = new[] { Android.Content.Intent.CategoryDefault })]
    [MetaData("android.app.searchable", Resource = "@xml/searchable")]
    public class PhrasalVerbsActivity : BaseActivity
    {
        public PhrasalVerbsPageViewModel VM => ViewModel as PhrasalVerbsPageViewModel;
        // Used both as the request size and as the divisor that turns the item count into the next
        // page index, so the two stay in step.
        private static readonly int PAGESIZE = 40;
        RecyclerView _recyclerView;
        LinearLayoutManager _layoutManager;
        RecyclerViewOnScrollListener _scrollListener;
        private ExpressionsAdapter _adapter;
        private LinearLayout _startCharContainer;
        private string _startChar;
        // Highest page index already requested for the current letter. It stops repeated scroll
        // events from fetching the same page again, and it is reset to 0 whenever a new letter
        // loads.
        private int _pageRequested;
        private string _query;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            ViewModel = SimpleIoc.Default.GetNewInstance<PhrasalVerbsPageViewModel>();
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_phrasalverbs);
            var toolbar = FindViewById<Toolbar>(Resource.Id.topToolbar);
            if (toolbar != null)
                SetSupportActionBar(toolbar);

            _recyclerView = FindViewById<RecyclerView>(Resource.Id.recyclerView);
            _recyclerView.HasFixedSize = true;
            _layoutManager = new LinearLayoutManager(this);
            _scrollListener = new RecyclerViewOnScrollListener(_layoutManager);
            _scrollListener.LoadMoreEvent += OnScrollListener_LoadMoreEvent;
            _recyclerView.SetLayoutManager(_layoutManager);
            _recyclerView.AddOnScrollListener(_scrollListener);
            _adapter = new ExpressionsAdapter();
            _adapter.ItemClick += OnItemClick;
            _recyclerView.SetAdapter(_adapter);
            _startCharContainer = FindViewById<LinearLayout>(Resource.Id.startCharContainer);

            var progressBar = FindViewById<MaterialProgressBar>(Resource.Id.progressBar);
            progressBar.IndeterminateDrawable = new IndeterminateHorizontalProgressDrawable(this);

            // Every start-letter message reloads the list from page 0. The registration is tied to
            // this instance and removed in OnDestroy.
            Messenger.Default.Register<StartCharChangedMessage>(this, async msg => { await InitExpressionCollection(msg.StartChar); });

            VM.IsNarrowMode = true;
            BindingApplicator.ApplyBindings(this, "VM", Resource.Layout.activity_phrasalverbs);
            // Only a search intent sets _query. Any other launch leaves it null, and that null is
            // what gets passed to Search.
            GetQuery();
        }

        void GetQuery()
        {
            if (Intent.Action == Android.Content.Intent.ActionSearch)
                _query = Intent.GetStringExtra(SearchManager.Query);
        }

        protected override void OnNavigatedReady(NavigationModeShared navigationMode)
        {
            if (navigationMode == NavigationModeShared.New || navigationMode == NavigationModeShared.Reset)
            {
                VM.Search(_query);
            }
        }

        public override bool OnCreateOptionsMenu(Android.Views.IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.search_menu, menu);

            var searchMenuItem = menu.FindItem(Resource.Id.action_search);
            searchMenuItem.SetTitle(Strings.QuaterioStrings.Menu_Search);
            SearchManager searchManager = (SearchManager)GetSystemService(SearchService);
            SearchView searchView = null;
            if (searchMenuItem != null)
            {
                searchView = (SearchView)searchMenuItem.ActionView;
            }

            if (searchView != null)
            {
                searchView.SetSearchableInfo(searchManager.GetSearchableInfo(ComponentName));
                searchView.QueryHint = Strings.QuaterioStrings.SearchPhrasalVerbs;
            }

            return base.OnCreateOptionsMenu(menu);
        }

        protected override void OnNewIntent(Android.Content.Intent intent)
        {
            // With SingleTop, a repeated search reaches this instance instead of a new one.
            // Replacing Intent lets GetQuery read the new query into _query.
            this.Intent = intent;
            GetQuery();
        }

        async void OnScrollListener_LoadMoreEvent(object sender, EventArgs e)
        {
            // With 40 items this gives page 1. With 79 items it is still 1 and is skipped once
            // page 1 was requested, while 80 items gives page 2. A short last page keeps the
            // quotient unchanged, so no further requests follow.
            var requestPage = _adapter.ItemCount / PAGESIZE;
            if (requestPage <= _pageRequested)
                return;
            else
            {
                VM.IsBusy = true;
                _pageRequested = requestPage;
                // Captured before the await so the check below compares against the letter this
                // page was requested for.
                var startChar = _startChar;
                IEnumerable<string> result = await VM.GetExpressions(startChar, requestPage, PAGESIZE);

                // A letter picked meanwhile has cleared the list; this page belongs to the old one.
                if (startChar == _startChar)
                    _adapter.AddItems(result);
                VM.IsBusy = false;
            }
         
        }

        // A null letter means nothing is chosen yet, so the letter picker is shown. Any letter
        // hides it before the list reloads.
        async Task InitExpressionCollection(string startChar)
        {
            if (startChar != null)
                _startCharContainer.Visibility = Android.Views.ViewStates.Gone;
            else
                _startCharContainer.Visibility = Android.Views.ViewStates.Visible;

            VM.IsBusy = true;
            _startChar = startChar;
            _adapter.Clear();
            _pageRequested = 0;
            IEnumerable<string> result = await VM.GetExpressions(startChar, 0, PAGESIZE);

            // If another message changed _startChar during the await, this result belongs to the
            // old letter and is discarded. IsBusy is still cleared.
            if (startChar == _startChar)
                _adapter.AddItems(result);
            VM.IsBusy = false;
        }

        async void OnItemClick(object sender, int position)
        {
            // The click position indexes the adapter's own Expressions list, so it stays valid
            // only while the adapter is not cleared between tap and handler.
            var expression = _adapter.Expressions[position];

            if (expression != null)
                await VM.ExpressionSelected($"{expression}");
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            // Stops the messenger from calling InitExpressionCollection on a destroyed activity.
            // The load-more handler is detached for the same reason.
            Messenger.Default.Unregister<StartCharChangedMessage>(this);
            _scrollListener.LoadMoreEvent -= OnScrollListener_LoadMoreEvent;
        }
    }
}
