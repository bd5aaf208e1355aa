/*
 * Shows the about page: the activity creates an AboutPageViewModel, inflates the AboutPage layout,
 * applies bindings and fills two HTML text views whose link taps are handled in code. Links in the
 * description open through ISystemService. Any tap in the privacy policy text goes to
 * IPrivacyPolicyService. In OnNavigatedReady, parts of the layout are shown or hidden from the
 * view model's license and privacy-policy flags.
 */
using System.Collections.Generic;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Text.Util;
using AndroidX.AppCompat.Widget;
using Quaterio.Droid.ClickListeners;
using Quaterio.Droid.Tools;
using Quaterio.Droid.Views;
using Quaterio.Shared.Mvvm;
using Quaterio.Shared.Services;
using Quaterio.Shared.Strings;
using Quaterio.Shared.Tools;
using Quaterio.Shared.ViewModel;
using GalaSoft.MvvmLight.Ioc;
using static GalaSoft.MvvmLight.Ioc.SimpleIoc;

namespace Quaterio.Droid.Activities
{
    [Activity(ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation)]
    public class AboutActivity : BaseActivity
    {
        /// <summary>
        /// Typed view of the base ViewModel. It is null when no view model was created or it is of
        /// another type. Its property name is what ApplyBindings receives.
        /// </summary>
        public AboutPageViewModel VM => ViewModel as AboutPageViewModel;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            // Default is read null-conditionally, so ViewModel is null when no container instance
            // exists.
            ViewModel = Default?.GetNewInstance<AboutPageViewModel>();

            base.OnCreate(savedInstanceState);

            // Content must be set before the FindViewById calls below, which return null for views
            // not yet inflated.
            SetContentView(Resource.Layout.AboutPage);

            var toolbar = FindViewById<Toolbar>(Resource.Id.toolbar);
            if (toolbar != null)
            {
                SetSupportActionBar(toolbar);
                // The toolbar offers neither an up arrow nor a home button.
                SupportActionBar.SetDisplayHomeAsUpEnabled(false);
                SupportActionBar.SetHomeButtonEnabled(false);
            }

            this.ApplyBindings(nameof(VM), Resource.Layout.AboutPage);

            var aboutdescription = FindViewById<Android.Widget.TextView>(Resource.Id.AboutDescription);
            if (aboutdescription != null)
            {
                var html = QuaterioStrings.About_DescriptionHtml;
                aboutdescription.TextFormatted = html.GetHtml();
                // Each link tapped in the description goes to ISystemService.Launch with the
                // tapped URL.
                BetterLinkMovementMethod.Linkify(MatchOptions.All, new List<Android.Widget.TextView>() { aboutdescription }).SetOnLinkClickListener(new GeneralLinkClickListener((url) =>
                {
                    var service = SimpleIoc.Default.GetInstance<ISystemService>();
                    service.Launch(url, true);
                }));
            }
        }

        void InitializeLayoutForPeltaDor()
        {
            var famousAuthorGroup = FindViewById<Android.Widget.LinearLayout>(Resource.Id.famousauthorgroup);
            if (famousAuthorGroup != null)
                famousAuthorGroup.Visibility = Android.Views.ViewStates.Gone;

            var youtubeGroup = FindViewById<Android.Widget.LinearLayout>(Resource.Id.youtubegroup);
            if (youtubeGroup != null)
                youtubeGroup.Visibility = Android.Views.ViewStates.Gone;

            var peltador = FindViewById<Android.Widget.LinearLayout>(Resource.Id.PeltaDor);
            if (peltador != null)
                peltador.Visibility = Android.Views.ViewStates.Visible;
        }

        protected override void OnNavigatedReady(NavigationModeShared navigationMode)
        {
            var rateusgroup = FindViewById<Android.Widget.LinearLayout>(Resource.Id.rateusgroup);
            var proUserInfoGroup = FindViewById<Android.Widget.LinearLayout>(Resource.Id.prouserinfogroup);

            // Both groups must exist for the swap. For non-pro licenses, or a layout lacking
            // either view, the layout's own visibility stays.
            if (VM.IsProLicense && rateusgroup != null && proUserInfoGroup != null)
            {
                rateusgroup.Visibility = Android.Views.ViewStates.Gone;
                proUserInfoGroup.Visibility = Android.Views.ViewStates.Visible;
            }

            var privacypolicy = FindViewById<Android.Widget.TextView>(Resource.Id.privacypolicy);
            if (privacypolicy != null)
            {
                privacypolicy.TextFormatted = QuaterioStrings.PrivacyPolicyLink.GetHtml();
                // The tapped URL is discarded: any link in this text calls
                // ShowPrivacyPolicy(false).
                BetterLinkMovementMethod.Linkify(MatchOptions.All, new List<Android.Widget.TextView>() { privacypolicy }).SetOnLinkClickListener(new GeneralLinkClickListener((_) =>
                {
                    var service = SimpleIoc.Default.GetInstance<IPrivacyPolicyService>();
                    service.ShowPrivacyPolicy(false);
                }));

                // Gone also removes the view's space from the layout, not just its drawing.
                privacypolicy.Visibility = VM.ShowPrivacyPolicy ? Android.Views.ViewStates.Visible : Android.Views.ViewStates.Gone;
            }
        }
    }
}
