/*
 * Shows a paged list of expressions that can be filtered by start letter and searched through the
 * system search UI. The RecyclerView's scroll listener asks for the next page of PAGESIZE items,
 * and a StartCharChangedMessage clears the list and reloads page 0 for the new letter. Both
 * loaders share _startChar and _pageRequested, so a page fetched for an old letter is thrown away.
 * A query from a search intent is kept in _query and handed to VM.Search when navigation reports
 * New, Back or Reset. Tapping an item passes its text to the view model.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.RecyclerView.Widget;
using Codon;
using Quaterio.Droid.Adapters;
using Quaterio.Droid.Tools;
using Quaterio.Shared.Messages;
using Quaterio.Shared.Mvvm;
using Quaterio.Shared.Strings;
using Quaterio.Shared.Tools;
using Quaterio.Shared.ViewModel;
using GalaSoft.MvvmLight.Ioc;
using GalaSoft.MvvmLight.Messaging;
using System;
using System.Threading.Tasks;
using ZhangHai.Android.MaterialProgressBar;
using Toolbar = AndroidX.AppCompat.Widget.Toolbar;
using SearchView = AndroidX.AppCompat.Widget.SearchView;

namespace Quaterio.Droid.Activities
{
	[Activity(LaunchMode = Android.Content.PM.LaunchMode.SingleTop,
		ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize)]
	[IntentFilter(new[] { Intent.ActionSearch, Intent.ActionView }, Categories = new[] { Intent.CategoryDefault })]
	[MetaData("android.app.default_searchable", Value = "com.example.quaterio.VocabulariesActivity")]
	[MetaData("android.app.searchable", Resource = "@xml/searchable")]
	public class VocabulariesActivity : BaseActivity
	{
		// The page index is derived from the adapter's item count divided by this size.
		static readonly int PAGESIZE = 40;

		RecyclerView _recyclerView;
		LinearLayoutManager _layoutManager;
		RecyclerViewOnScrollListener _scrollListener;
		ExpressionsAdapter _adapter;
		LinearLayout _startCharContainer;

		// Null means no letter is chosen, and the letter picker container is then shown.
		string _startChar;

		// Highest page index requested so far; stops the same page from being fetched twice.
		int _pageRequested;
		string _query;

		public VocabulariesPageViewModel VM => ViewModel as VocabulariesPageViewModel;

		protected override void OnCreate(Bundle savedInstanceState)
		{
			ViewModel = SimpleIoc.Default.GetNewInstance<VocabulariesPageViewModel>();

			base.OnCreate(savedInstanceState);

			SetContentView(Resource.Layout.VocabulariesActivity);

			Toolbar toolbar = FindViewById<Toolbar>(Resource.Id.toolbar);
			if(toolbar != null)
			{
				SetSupportActionBar(toolbar);
			}

			_recyclerView = FindViewById<RecyclerView>(Resource.Id.main_recyclerView);
			_recyclerView.HasFixedSize = true;
			_layoutManager = new LinearLayoutManager(this);
			_scrollListener = new RecyclerViewOnScrollListener(_layoutManager);
			_scrollListener.LoadMoreEvent += OnScrollListener_LoadMoreEvent;
			_recyclerView.SetLayoutManager(_layoutManager);
			_recyclerView.AddOnScrollListener(_scrollListener);
			_adapter = new ExpressionsAdapter();
			_adapter.ItemClick += OnItemClick;
			_recyclerView.SetAdapter(_adapter);

			_startCharContainer = FindViewById<LinearLayout>(Resource.Id.all_start_chars_container);

			var progressBar = FindViewById<MaterialProgressBar>(Resource.Id.graphic_progress_bar);
			progressBar.IndeterminateDrawable = new IndeterminateHorizontalProgressDrawable(this);

			Messenger.Default.Register<StartCharChangedMessage>(this, async msg =>
			{
				await InitExpressionCollection(msg.StartChar);
			});

			VM.IsNarrowMode = true;

			BindingApplicator.ApplyBindings(this, nameof(VM), Resource.Layout.VocabulariesActivity);

			GetQuery();
		}

		private void GetQuery()
		{
			// Only ActionSearch carries a query; an ActionView intent leaves _query as it was.
			if (Intent.Action == Intent.ActionSearch)
			{
				_query = Intent.GetStringExtra(SearchManager.Query);
			}
		}

		protected override void OnNavigatedReady(NavigationModeShared navigationMode)
		{
			// A search runs on fresh and back navigation and after a new search intent (Reset),
			// with _query null when no search intent has been seen.
			if (navigationMode == NavigationModeShared.New || navigationMode == NavigationModeShared.Back || navigationMode == NavigationModeShared.Reset)
			{
				VM.Search(_query);
			}
		}

		public override bool OnCreateOptionsMenu(IMenu menu)
		{
			MenuInflater.Inflate(Resource.Menu.vocabularies_menu, menu);
			var menuItem = menu.FindItem(Resource.Id.action_search);
			menuItem.SetTitle(QuaterioStrings.Menu_Search);
			var searchManager = (SearchManager)GetSystemService(Context.SearchService);
			SearchView searchView = null;
			if(menuItem != null)
			{
				searchView = (SearchView)menuItem.ActionView;
			}
			if(searchView != null)
			{
				// Binding the SearchView to this activity's ComponentName makes a submitted query
				// come back as an ActionSearch intent to this activity.
				searchView.SetSearchableInfo(searchManager.GetSearchableInfo(ComponentName));
				searchView.QueryHint = QuaterioStrings.SearchVocabularies;
			}
			return base.OnCreateOptionsMenu(menu);
		}

		// With SingleTop, a new search reaches the running instance here; the Reset navigation
		// that follows applies it.
		protected override void OnNewIntent(Intent intent)
		{
			// Intent is replaced first so that GetQuery reads the new search, not the launch
			// intent.
			Intent = intent;
			GetQuery();
		}

		private async void OnScrollListener_LoadMoreEvent(object sender, EventArgs e)
		{
			// Integer division: with 80 items nextPage is 2. If page 1 returned only 20 items, the
			// count is 60 and nextPage is 1, which is not above _pageRequested = 1, so a short
			// page ends further loading.
			var nextPage = _adapter.ItemCount / PAGESIZE;
			if (nextPage <= _pageRequested)
			{
				return;
			}
			VM.IsBusy = true;
			// This is set before the await, so scroll events arriving during the fetch return
			// early.
			_pageRequested = nextPage;
			// The letter is captured so it can be compared after the await.
			var startChar = _startChar;
			var items = await VM.GetExpressions(startChar, nextPage, PAGESIZE);
			// A letter picked meanwhile has cleared the list; this page belongs to the old one.
			if (startChar == _startChar)
				_adapter.AddItems(items);
			// Busy is cleared even when the fetched page is discarded.
			VM.IsBusy = false;
		}

		private async Task InitExpressionCollection(string startChar)
		{
			if (startChar == null)
			{
				_startCharContainer.Visibility = ViewStates.Visible;
			}
			else
			{
				_startCharContainer.Visibility = ViewStates.Gone;
			}
			VM.IsBusy = true;
			_startChar = startChar;
			// Clearing and zeroing _pageRequested restart paging: after page 0 fills 40 items, the
			// next scroll asks for page 1.
			_adapter.Clear();
			_pageRequested = 0;
			var items = await VM.GetExpressions(startChar, 0, PAGESIZE);
			// Another letter may have been picked during the await, and that letter's reload owns
			// the list.
			if (startChar == _startChar)
				_adapter.AddItems(items);
			VM.IsBusy = false;
		}

		private async void OnItemClick(object sender, int position)
		{
			// The position from the adapter indexes its own Expressions list; the expression's
			// ToString text is what the view model receives.
			var expression = _adapter.Expressions[position];
			if(expression != null)
			{
				await VM.ExpressionSelected(expression.ToString());
			}

		}

		protected override void OnDestroy()
		{
			base.OnDestroy();
			// The messenger registration and the scroll handler are removed so this activity no
			// longer receives letter changes or load requests.
			Messenger.Default.Unregister<StartCharChangedMessage>(this);
			_scrollListener.LoadMoreEvent -= OnScrollListener_LoadMoreEvent;
		}
	}
}
