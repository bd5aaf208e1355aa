using System.Linq;
using Android.App;
using Android.Content;
using AndroidX.AppCompat.App;
using Codon.UI.Data;
using Quaterio.Droid.Messages;
using Quaterio.Shared.Mvvm;
using Quaterio.Shared.Navigation;
using Quaterio.Shared.Tools;
using GalaSoft.MvvmLight.Ioc;
using GalaSoft.MvvmLight.Messaging;

namespace Quaterio.Droid.Tools
{
    /// <summary>
    /// Base of the app's screens: holds the page view model and its bindings, and tells the view
    /// model how it was reached. The first resume is New, a resume after GoBack is Back, a resume
    /// with a new intent is Reset, any other resume is Paused; leaving is Back when finishing,
    /// Forward when another page was navigated to, otherwise Paused.
    /// </summary>
    public class BaseActivity : AppCompatActivity
    {
        private bool _resumedBefore;
        private object _parameter;
        private Intent _intent;

        public VMBase ViewModel { get; set; }

        public XmlBindingApplicator BindingApplicator { get; } = new XmlBindingApplicator();

        protected override async void OnResume()
        {
            base.OnResume();

            var nav = SimpleIoc.Default.GetInstance<INavigationServiceEx>();
            var mode = !_resumedBefore ? NavigationModeShared.New
                : nav.IsBackNavigated ? NavigationModeShared.Back
                : Intent != _intent ? NavigationModeShared.Reset : NavigationModeShared.Paused;
            if (mode == NavigationModeShared.New)
                _parameter = nav.CurrentPageParam;

            _resumedBefore = true;
            _intent = Intent;
            nav.IsForwardNavigated = nav.IsBackNavigated = false;
            nav.CurrentPageKey = Pages.PageKeys.FirstOrDefault(x => x.Value == GetType()).Key;

            if (ViewModel != null)
                await ViewModel.OnNavigatedTo(_parameter, mode);
            OnNavigatedReady(mode);
        }

        protected virtual void OnNavigatedReady(NavigationModeShared navigationMode)
        {
        }

        protected override void OnPause()
        {
            base.OnPause();

            var nav = SimpleIoc.Default.GetInstance<INavigationServiceEx>();
            var mode = IsFinishing ? NavigationModeShared.Back
                : nav.IsForwardNavigated ? NavigationModeShared.Forward : NavigationModeShared.Paused;
            ViewModel?.OnNavigatingFrom(_parameter, mode).FireAndForgetSafeAsync();
        }

        public override void OnBackPressed()
        {
            if (ViewModel?.AllowGoBack() == false)
                return;

            SimpleIoc.Default.GetInstance<INavigationServiceEx>().GoBack();
        }

        public override bool OnSupportNavigateUp()
        {
            OnBackPressed();
            return true;
        }

        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            Messenger.Default.Send(new ActivityResultMessage(requestCode, resultCode, data));
        }
    }
}
