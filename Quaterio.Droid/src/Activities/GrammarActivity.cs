/*
 * Shows one grammar topic. OnCreate takes a new GrammarPageViewModel from the IoC container, lays
 * out and binds the page, and then OnNavigatedReady fills the action bar title and the HTML
 * description from VM.Grammar. The options menu adds a translate item, and selecting it calls the
 * grammar view model.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using AndroidX.AppCompat.Widget;
using Quaterio.Droid.Tools;
using Quaterio.Shared.Mvvm;
using Quaterio.Shared.Tools;
using Quaterio.Shared.ViewModel;
using GalaSoft.MvvmLight.Ioc;
using Android.Views;
using static GalaSoft.MvvmLight.Ioc.SimpleIoc;
using Android.Widget;

namespace Quaterio.Droid.Activities
{
    [Activity(ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation)]
    public class GrammarActivity : BaseActivity
    {
        public GrammarPageViewModel VM => ViewModel as GrammarPageViewModel;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            ViewModel = Default?.GetNewInstance<GrammarPageViewModel>();

            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.GrammarPage);

            var toolbar = FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.toolbar);
            // SupportActionBar, which OnNavigatedReady writes the title to, exists only after this
            // call installs the toolbar.
            SetSupportActionBar(toolbar);

            // Runs after SetContentView so that the GrammarPage views exist when bindings attach.
            this.ApplyBindings(nameof(VM), Resource.Layout.GrammarPage);
        }

        /// <summary>
        /// Title and description are filled only on new navigation, not when returning to the page.
        /// </summary>
        protected override void OnNavigatedReady(NavigationModeShared navigationMode)
        {
            if (navigationMode == NavigationModeShared.New)
            {
                SupportActionBar.Title = VM?.Grammar?.Title;

                var descriptionView = FindViewById<TextView>(Resource.Id.Description);
                if (descriptionView != null)
                {
                    if (VM?.Grammar?.Description != null)
                    {
                        // Description is HTML; LinkMovementMethod makes its links tappable.
                        descriptionView.TextFormatted = VM.Grammar.Description.GetHtml();
                        descriptionView.MovementMethod = Android.Text.Method.LinkMovementMethod.Instance;
                    }
                }
            }
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.grammardictionary, menu);
            // The item title is taken from the shared strings, replacing the text in the menu
            // resource.
            menu.FindItem(Resource.Id.translate).SetTitle(Shared.Strings.QuaterioStrings.Menu_Translate);
            return base.OnCreateOptionsMenu(menu);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // Only translate is handled here; every item, translate included, still goes on to the
            // base handler, whose result is returned.
            if (item.ItemId == Resource.Id.translate)
            {
                // If there is no view model or no grammar yet, the tap does nothing.
                VM?.Grammar?.Translate();
            }

            return base.OnOptionsItemSelected(item);
        }
    }
}
