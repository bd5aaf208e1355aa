using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Quaterio.Droid.Tools;
using Quaterio.Shared.Strings;
using Quaterio.Shared.Tools;
using Quaterio.Shared.ViewModel;
using GalaSoft.MvvmLight.Ioc;
using SearchView = AndroidX.AppCompat.Widget.SearchView;
using Toolbar = AndroidX.AppCompat.Widget.Toolbar;

namespace Quaterio.Droid.Activities
{
    /// <summary>Lesson search: a query submitted in the toolbar's search view fills the bound result list.</summary>
    [Activity(Theme = "@style/ActivityStandardLight", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize)]
    public class SearchActivity : BaseActivity
    {
        public SearchPageViewModel VM => ViewModel as SearchPageViewModel;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            ViewModel = SimpleIoc.Default.GetNewInstance<SearchPageViewModel>();
            base.OnCreate(savedInstanceState);
            Title = QuaterioStrings.PageName_Search;
            SetContentView(Resource.Layout.SearchPage);

            var toolbar = FindViewById<Toolbar>(Resource.Id.toolbar);
            if (toolbar != null)
                SetSupportActionBar(toolbar);

            BindingApplicator.ApplyBindings(this, nameof(VM), Resource.Layout.SearchPage);
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.search_menu, menu);
            var searchMenuItem = menu.FindItem(Resource.Id.action_search);
            searchMenuItem.SetTitle(QuaterioStrings.Menu_Search);

            var searchView = (SearchView)searchMenuItem.ActionView;
            searchView.QueryHint = QuaterioStrings.SearchLessons;
            searchView.QueryTextSubmit += (sender, e) =>
            {
                VM.Search(e.Query).FireAndForgetSafeAsync();
                e.Handled = true;
            };

            return base.OnCreateOptionsMenu(menu);
        }
    }
}
