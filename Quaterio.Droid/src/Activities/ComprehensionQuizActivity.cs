using Android.App;
using Android.Content.PM;
using Android.OS;
using Quaterio.Droid.Tools;
using Quaterio.Shared.Mvvm;
using Quaterio.Shared.Strings;
using Quaterio.Shared.Tools;
using Quaterio.Shared.ViewModel;
using GalaSoft.MvvmLight.Ioc;
using Toolbar = AndroidX.AppCompat.Widget.Toolbar;

namespace Quaterio.Droid.Activities
{
    /// <summary>
    /// The questions with their choices to check; the buttons run the view model's check, clear
    /// and show-answers commands, and the check reports the result itself.
    /// </summary>
    [Activity(Theme = "@style/ActivityStandardLight", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize)]
    public class ComprehensionQuizActivity : BaseActivity
    {
        public ComprehensionQuizPageViewModel VM => ViewModel as ComprehensionQuizPageViewModel;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            ViewModel = SimpleIoc.Default.GetNewInstance<ComprehensionQuizPageViewModel>();
            base.OnCreate(savedInstanceState);
            Title = QuaterioStrings.PageName_ComprehensionQuiz;
            SetContentView(Resource.Layout.ComprehensionQuizPage);

            var toolbar = FindViewById<Toolbar>(Resource.Id.toolbar);
            if (toolbar != null)
                SetSupportActionBar(toolbar);

            BindingApplicator.ApplyBindings(this, nameof(VM), Resource.Layout.ComprehensionQuizPage);
        }

        protected override void OnNavigatedReady(NavigationModeShared navigationMode)
        {
            // Only on a new navigation, so coming back does not append the ordinal again.
            if (navigationMode == NavigationModeShared.New)
                SupportActionBar.Title = SupportActionBar.Title + " - " + VM.Ordinal;
        }
    }
}
