/*
 * Displays one vocabulary view model inside the vocabulary activity: the layout is bound to the
 * Vocabulary property rather than to an activity view model, and its progress bar gets an
 * indeterminate horizontal drawable.
 */
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using Quaterio.Droid.Activities;
using Quaterio.Shared.ViewModel;

namespace Quaterio.Droid.Fragments
{
    public class VocabularyFragment : Fragment
    {
        private VocabularyActivity _activity;

        public VocabularyViewModel Vocabulary { get; set; }

        /// <summary>
        /// Android recreates fragments through a public parameterless constructor; Vocabulary is
        /// then null until it is assigned.
        /// </summary>
        public VocabularyFragment()
        {
        }

        public VocabularyFragment(VocabularyViewModel vocabulary)
		{
            Vocabulary = vocabulary;
		}

        public override void OnAttach(Context context)
		{
			base.OnAttach(context);
			if (context is VocabularyActivity)
			{
                _activity = context as VocabularyActivity;
			}
		}

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
            var layoutId = Resource.Layout.vocabulary;

            var view = inflater.Inflate(layoutId, container, false);
            _activity.BindingApplicator.ApplyBindings(view, Vocabulary, layoutId);

            // Replaces the bar's indeterminate drawable with a horizontal one created for the host
            // activity.
            var progressBar = view.FindViewById<ZhangHai.Android.MaterialProgressBar.MaterialProgressBar>(Resource.Id.progressBar);
            progressBar.IndeterminateDrawable = new ZhangHai.Android.MaterialProgressBar.IndeterminateHorizontalProgressDrawable(_activity);

			return view;
		}
    }
}
