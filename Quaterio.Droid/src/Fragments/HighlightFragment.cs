/*
 * Shows the highlights list bound to the main activity's view model, with a content-types header
 * and a bookmarks footer added to the list. Each of the three layouts has its bindings applied
 * against that same view model after inflation.
 */
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Quaterio.Droid.Activities;
using AndroidX.Fragment.App;

namespace Quaterio.Droid.Fragments
{
	public class HighlightFragment : Fragment
	{
        private MainActivity _activity;

        public override void OnAttach(Context context)
        {
            base.OnAttach(context);
            // _activity stays null when the host is some other activity, and OnCreateView
            // dereferences it, so the host must be a MainActivity.
            if (context is MainActivity)
            {
                _activity = context as MainActivity;
            }
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var layoutId = Quaterio.Droid.Resource.Layout.highgood;

            var view = inflater.Inflate(layoutId, container, false);
            _activity.BindingApplicator.ApplyBindings(view, _activity.VM, layoutId);

            var listView = view.FindViewById<ListView>(Quaterio.Droid.Resource.Id.HighGoodList);

            // Inflated without a parent so the list view supplies its layout parameters; false
            // makes the header unselectable.
            View headerView = inflater.Inflate(Quaterio.Droid.Resource.Layout.highgood_contenttypes, null);
            listView.AddHeaderView(headerView, this, false);
            _activity.BindingApplicator.ApplyBindings(headerView, _activity.VM, Quaterio.Droid.Resource.Layout.highgood_contenttypes);

			View footerView = inflater.Inflate(Quaterio.Droid.Resource.Layout.highgood_bookmarks, null);
			listView.AddFooterView(footerView, this, false);
			_activity.BindingApplicator.ApplyBindings(footerView, _activity.VM, Quaterio.Droid.Resource.Layout.highgood_bookmarks);

            return view;
        }
    }
}
