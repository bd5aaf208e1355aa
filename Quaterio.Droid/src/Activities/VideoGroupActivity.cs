/*
 * Hosts a video group page. OnCreate creates a fresh VideoGroupPageViewModel before the base call,
 * inflates the layout, installs the toolbar as the action bar, applies bindings against VM and
 * gives the loading bar an indeterminate horizontal drawable. When navigation completes as New,
 * the action bar title is taken from the view model's Title.
 */
using Android.App;
using AndroidX.AppCompat.Widget;
using Quaterio.Droid.Tools;
using Quaterio.Shared.Mvvm;
using Quaterio.Shared.Tools;
using Quaterio.Shared.ViewModel;
using GalaSoft.MvvmLight.Ioc;

namespace Quaterio.Droid.Activities
{
    [global::Android.App.ActivityAttribute(
        ConfigurationChanges = global::Android.Content.PM.ConfigChanges.Orientation | global::Android.Content.PM.ConfigChanges.ScreenSize)]
    public class VideoGroupActivity : BaseActivity
    {
        public VideoGroupPageViewModel VM => ViewModel as VideoGroupPageViewModel;

        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            ViewModel = SimpleIoc.Default.GetNewInstance<VideoGroupPageViewModel>();
            base.OnCreate(savedInstanceState);

            // Set our view from the layout resource
            SetContentView(Resource.Layout.ActivityVideoGroup);

            // toolbar
            var toolbar = FindViewById<Toolbar>(Resource.Id.toolbar);
            // Unlike the settings page there is no null check, so this layout must contain the
            // toolbar; OnNavigatedReady relies on the support action bar set here.
            SetSupportActionBar(toolbar);

            // add bindings
            BindingApplicator.ApplyBindings(this, "VM", Resource.Layout.ActivityVideoGroup);

            var progressBar = FindViewById<ZhangHai.Android.MaterialProgressBar.MaterialProgressBar>(Resource.Id.LoadingBar);
            progressBar.IndeterminateDrawable = new ZhangHai.Android.MaterialProgressBar.IndeterminateHorizontalProgressDrawable(this);
        }

        protected override void OnNavigatedReady(NavigationModeShared navigationMode)
        {
			// The title is set only for New navigation; other modes keep the title already shown.
			if (navigationMode == NavigationModeShared.New)
            {
				SupportActionBar.Title = VM.Title;
            }
        }
    }
}
