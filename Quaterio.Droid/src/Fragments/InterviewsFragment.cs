/*
 * Inflates the interviews layout and applies the main activity's bindings for it against the
 * activity's view model.
 */
using Android.Content;
using Android.OS;
using Android.Views;
using Quaterio.Droid.Activities;
using AndroidX.Fragment.App;

namespace Quaterio.Droid.Fragments
{
	public class InterviewsFragment : Fragment
	{
        private MainActivity _activity;

        public override void OnAttach(Context context)
        {
            base.OnAttach(context);
            // Only a MainActivity host is stored; OnCreateView uses _activity without a null
            // check, so it must run after attachment to one.
            if (context is MainActivity)
            {
                _activity = context as MainActivity;
            }
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var layoutId = Quaterio.Droid.Resource.Layout.interviews;

            var view = inflater.Inflate(layoutId, container, false);
            _activity.BindingApplicator.ApplyBindings(view, _activity.VM, layoutId);

            return view;
        }
    }
}
