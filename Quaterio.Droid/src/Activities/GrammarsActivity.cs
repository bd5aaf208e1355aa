/*
 * Lists grammar topics in a RecyclerView, grouped under section headers, and passes a tapped topic
 * to the view model. OnCreate wires the list, adapter and bindings. OnNavigatedReady loads
 * VM.GrammarTopics into the adapter, which inserts the headers. OnItemClick maps the clicked
 * position back to that adapter list.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using AndroidX.AppCompat.Widget;
using AndroidX.RecyclerView.Widget;
using Quaterio.Droid.Tools;
using Quaterio.Shared.Mvvm;
using Quaterio.Shared.Tools;
using Quaterio.Shared.ViewModel;
using GalaSoft.MvvmLight.Ioc;
using static GalaSoft.MvvmLight.Ioc.SimpleIoc;
using Quaterio.Droid.Adapters;

namespace Quaterio.Droid.Activities
{
    [Activity(ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation)]
    public class GrammarsActivity : BaseActivity
    {
        RecyclerView _recyclerView;
        RecyclerView.LayoutManager _layoutManager;
        GrammarsAdapter _adapter;

        public GrammarsPageViewModel VM => ViewModel as GrammarsPageViewModel;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            ViewModel = Default?.GetNewInstance<GrammarsPageViewModel>();

            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.GrammarsPage);

            var toolbar = FindViewById<Toolbar>(Resource.Id.toolbar);
            if (toolbar != null)
            {
                SetSupportActionBar(toolbar);
            }

            _recyclerView = FindViewById<RecyclerView>(Resource.Id.Recents);
            _layoutManager = new LinearLayoutManager(this);

            _recyclerView.SetLayoutManager(_layoutManager);

            _adapter = new GrammarsAdapter();
            _adapter.ItemClick += OnItemClick;
            _recyclerView.SetAdapter(_adapter);

            VM.IsNarrowMode = false;

            this.ApplyBindings(nameof(VM), Resource.Layout.GrammarsPage);
        }

        protected override void OnNavigatedReady(NavigationModeShared navigationMode)
        {
            // Topics are loaded only on a New navigation. AddItems replaces the whole list, so
            // other modes keep what is already shown.
            if (navigationMode == NavigationModeShared.New)
            {
                _adapter.AddItems(VM.GrammarTopics);
            }
        }

        void OnItemClick(object sender, int position)
        {
            // Positions index the adapter's flattened list, which includes section headers, not
            // VM.GrammarTopics itself.
            var grammar = _adapter.Grammars[position];
            var section = grammar as Shared.ViewModel.GrammarSectionViewModel;

            // Taps on header rows are ignored; only a real grammar becomes VM.SelectedGrammar.
            if (grammar != null && section == null)
            {
                VM.SelectedGrammar = grammar;
            }
        }
    }
}
