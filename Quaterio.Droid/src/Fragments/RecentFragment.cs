/*
 * Inflates the recent-items layout, binds it to the main activity's view model, and sets up its
 * recycler view with a linear layout manager and a fresh RecentsAdapter, which is exposed through
 * Adapter.
 */
using Android.Content;
using AndroidX.Fragment.App;
using Android.OS;
using Quaterio.Droid.Activities;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Quaterio.Droid.Adapters;
using Quaterio.Droid.Views;

namespace Quaterio.Droid.Fragments
{
	public class RecentFragment : Fragment
	{
        private MainActivity _activity;
		private RecyclerView _recyclerView;
		private SafeLinearLayoutManager _layoutManager;
		/// <summary>
		/// Replaced with a new instance every time the view is created, so a reference taken
		/// earlier points at an adapter that is no longer shown.
		/// </summary>
		public RecentsAdapter Adapter { get; set; }

        public override void OnAttach(Context context)
        {
            base.OnAttach(context);
            if (context is MainActivity)
            {
                _activity = context as MainActivity;
            }
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var layoutId = Quaterio.Droid.Resource.Layout.recent;

            var view = inflater.Inflate(layoutId, container, false);
            _activity.BindingApplicator.ApplyBindings(view, _activity.VM, layoutId);

			_recyclerView = (RecyclerView)view.FindViewById(Resource.Id.RecentList);
			_layoutManager = new SafeLinearLayoutManager(_activity);
			_recyclerView.SetLayoutManager(_layoutManager);

			Adapter = new RecentsAdapter();
			_recyclerView.SetAdapter(Adapter);

			return view;
        }
    }
}
