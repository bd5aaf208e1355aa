using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using Quaterio.Droid.Fragments;
using Quaterio.Droid.Tools;
using Quaterio.Shared.Strings;
using Quaterio.Shared.Tools;
using Quaterio.Shared.ViewModel;
using GalaSoft.MvvmLight.Ioc;
using Toolbar = AndroidX.AppCompat.Widget.Toolbar;

namespace Quaterio.Droid.Activities
{
    /// <summary>
    /// The reminder days (bound check boxes) and time (a time picker); the view model saves and
    /// schedules them when the page is left.
    /// </summary>
    [Activity(Theme = "@style/ActivityStandardLight", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize)]
    public class ReminderActivity : BaseActivity
    {
        public ReminderPageViewModel VM => ViewModel as ReminderPageViewModel;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            ViewModel = SimpleIoc.Default.GetNewInstance<ReminderPageViewModel>();
            base.OnCreate(savedInstanceState);
            Title = QuaterioStrings.PageName_Reminder;
            SetContentView(Resource.Layout.ReminderPage);

            var toolbar = FindViewById<Toolbar>(Resource.Id.toolbar);
            if (toolbar != null)
                SetSupportActionBar(toolbar);

            FindViewById<Button>(Resource.Id.reminder_time).Click += (sender, e) =>
                TimePickerFragment.NewInstance(time => VM.TimeOfDay = time, VM.TimeOfDay).Show(SupportFragmentManager, nameof(TimePickerFragment));

            BindingApplicator.ApplyBindings(this, nameof(VM), Resource.Layout.ReminderPage);
        }
    }
}
