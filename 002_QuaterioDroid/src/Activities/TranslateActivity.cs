using Android.App;
using Android.Content.PM;
using Android.OS;
using Quaterio.Droid.Tools;
using Quaterio.Shared.Tools;
using Quaterio.Shared.ViewModel;
using GalaSoft.MvvmLight.Ioc;
using Toolbar = AndroidX.AppCompat.Widget.Toolbar;

namespace Quaterio.Droid.Activities
{
    /// <summary>The translate page; its view model holds nothing to show yet.</summary>
    [Activity(Label = "Translate", Theme = "@style/ActivityStandardLight", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize)]
    public class TranslateActivity : BaseActivity
    {
        public TranslatePageViewModel VM => ViewModel as TranslatePageViewModel;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            ViewModel = SimpleIoc.Default.GetNewInstance<TranslatePageViewModel>();
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.TranslatePage);

            var toolbar = FindViewById<Toolbar>(Resource.Id.toolbar);
            if (toolbar != null)
                SetSupportActionBar(toolbar);
        }
    }
}
