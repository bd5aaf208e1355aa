/*
 * Receives VIEW intents for the app's custom schemes and turns each one into a navigation request.
 * The scheme picks the target page and the full link becomes the parameter. A bare base-scheme
 * link only reactivates the current page. Unmatched schemes are logged to App Center analytics and
 * not navigated.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using AndroidX.AppCompat.App;
using Quaterio.Shared.Navigation;
using Quaterio.Shared.Services;
using GalaSoft.MvvmLight.Ioc;
using Microsoft.AppCenter.Analytics;
using System.Collections.Generic;
using static GalaSoft.MvvmLight.Ioc.SimpleIoc;

namespace Quaterio.Droid.Activities
{
    /// <summary>
    /// Entry point for app links; only the first scheme may be opened from a browser.
    /// </summary>
    [Activity(ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation)]
    [IntentFilter(new[] { Android.Content.Intent.ActionView }
            , Categories = new[] { Android.Content.Intent.CategoryDefault, Android.Content.Intent.CategoryBrowsable }
            , DataScheme = "com.exampledev.quaterio")]
    [IntentFilter(new[] { Android.Content.Intent.ActionView }
            , Categories = new[] { Android.Content.Intent.CategoryDefault }
            , DataScheme = "quaterio-dialogue")]
    [IntentFilter(new[] { Android.Content.Intent.ActionView }
            , Categories = new[] { Android.Content.Intent.CategoryDefault }
            , DataScheme = "quaterio-phrasalverb")]
    [IntentFilter(new[] { Android.Content.Intent.ActionView }
            , Categories = new[] { Android.Content.Intent.CategoryDefault }
            , DataScheme = "quaterio-phrasalverbs")]
    [IntentFilter(new[] { Android.Content.Intent.ActionView }
            , Categories = new[] { Android.Content.Intent.CategoryDefault }
            , DataScheme = "quaterio-vocabulary")]
    [IntentFilter(new[] { Android.Content.Intent.ActionView }
            , Categories = new[] { Android.Content.Intent.CategoryDefault }
            , DataScheme = "quaterio-vocabularies")]
    public class IntentInterceptorActivity : AppCompatActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Intent.Data can be null, and then link is null; Scheme is also null, so the switch
            // matches no case and the intent is logged as unknown.
            string link = Intent.Data?.ToString();
            string scheme = Intent.Scheme;

            string page = null;
            bool isIntro = false;
            switch(scheme)
            {
                case "com.exampledev.quaterio":
                    if (link == $"{scheme}://")
                        isIntro = true;
                    break;
                case "quaterio-dialogue":
                    // Each remaining scheme maps to exactly one Pages key, so a new scheme needs
                    // both an IntentFilter attribute above and a case here.
                    page = Pages.Dialogue;
                    break;
                case "quaterio-phrasalverb":
                    page = Pages.PhrasalVerb;
                    break;
                case "quaterio-phrasalverbs":
                    page = Pages.PhrasalVerbs;
                    break;
                case "quaterio-vocabulary":
                    page = Pages.Vocabulary;
                    break;
                case "quaterio-vocabularies":
                    page = Pages.Vocabularies;
                    break;
            }

            // The full link goes to navigation as the parameter so the target page can read its
            // own path.
            var nav = SimpleIoc.Default.GetInstance<INavigationServiceEx>();

            // The order matters: intro is checked first because the base scheme also leaves page
            // null and would otherwise be logged as unknown.
            if (isIntro)
            {
                nav.ActivateCurrentPage();
            }
            else if (page == null)
            {
                // The logged scheme can be null when the intent carried no data.
                Microsoft.AppCenter.Analytics.Analytics.TrackEvent("Unkonwn protocol scheme appeared in an intent",
                new Dictionary<string, string>
                {
                    {"scheme", scheme },
                });
            }
            else
            {
                nav.Navigate(page, link);
            }
            
            // Always finishes, so this activity is never left on the back stack whatever the
            // result.
            Finish();
        }
    }
}
