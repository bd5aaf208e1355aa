using Android.App;
using Android.Content.PM;
using Android.OS;
using AndroidX.AppCompat.App;
using Quaterio.Shared.Navigation;
using Quaterio.Shared.Services;
using GalaSoft.MvvmLight.Ioc;

namespace Quaterio.Droid.Activities
{
    /// <summary>
    /// The launcher: finishes the start-up work the services leave to the app, then opens the main
    /// screen. Not a BaseActivity, so it never enters the back stack; NoHistory drops it once the
    /// main screen is up.
    /// </summary>
    [Activity(MainLauncher = true, NoHistory = true, ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation)]
    public class SplashActivity : AppCompatActivity
    {
        protected override async void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            await AndroidApp.Instance.InitializeServicesAsync();

            var privacyPolicy = SimpleIoc.Default.GetInstance<IPrivacyPolicyService>();
            if (await privacyPolicy.ShouldShowPrivacyPolicyForFirstTime())
                await privacyPolicy.ShowPrivacyPolicy(true);

            await SimpleIoc.Default.GetInstance<IMigrationService>().MigrateIfNeeded();

            var settings = SimpleIoc.Default.GetInstance<ISettingsService>();
            await SimpleIoc.Default.GetInstance<IReminderManager>().RescheduleReminders(await settings.GetReminderInUse());

            await SimpleIoc.Default.GetInstance<IQuaterioApiService>().GetSetup();

            SimpleIoc.Default.GetInstance<INavigationServiceEx>().Navigate(Pages.Main);
        }
    }
}
