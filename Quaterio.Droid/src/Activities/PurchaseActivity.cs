using Android.App;
using Android.Content.PM;
using Android.OS;
using Quaterio.Droid.Tools;
using Quaterio.Shared.Strings;
using Quaterio.Shared.Tools;
using Quaterio.Shared.ViewModel;
using GalaSoft.MvvmLight.Ioc;
using Toolbar = AndroidX.AppCompat.Widget.Toolbar;

namespace Quaterio.Droid.Activities
{
    /// <summary>The pro upgrade: description and price, with buy and close bound to the view model's commands.</summary>
    [Activity(Theme = "@style/ActivityStandardLight", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize)]
    public class PurchaseActivity : BaseActivity
    {
        public PurchasePageViewModel VM => ViewModel as PurchasePageViewModel;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            ViewModel = SimpleIoc.Default.GetNewInstance<PurchasePageViewModel>();
            base.OnCreate(savedInstanceState);
            Title = QuaterioStrings.PageName_Purchase;
            SetContentView(Resource.Layout.PurchasePage);

            var toolbar = FindViewById<Toolbar>(Resource.Id.toolbar);
            if (toolbar != null)
                SetSupportActionBar(toolbar);

            BindingApplicator.ApplyBindings(this, nameof(VM), Resource.Layout.PurchasePage);
        }
    }
}
