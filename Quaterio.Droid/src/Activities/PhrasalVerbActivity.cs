/*
 * Shows one phrasal verb and its examples. OnCreate builds a new view model, sets up the top and
 * bottom toolbars, wires the bottom actions to text-to-speech and the view model, adds a bound
 * footer to the examples list and binds the page. OnNavigatedReady then adds the verb to the
 * title. The actions reach VM.PhrasalVerbsVM through null checks.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Speech.Tts;
using AndroidX.AppCompat.Widget;
using Quaterio.Droid.Tools;
using Quaterio.Shared;
using Quaterio.Shared.Mvvm;
using Quaterio.Shared.Services;
using Quaterio.Shared.Tools;
using Quaterio.Shared.ViewModel;
using GalaSoft.MvvmLight.Ioc;
using ZhangHai.Android.MaterialProgressBar;
using static GalaSoft.MvvmLight.Ioc.SimpleIoc;

namespace Quaterio.Droid.Activities
{
    [Activity(ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation)]
    public class PhrasalVerbActivity : TextToSpeechBaseActivity
    {
        public PhrasalVerbPageViewModel VM => ViewModel as PhrasalVerbPageViewModel;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            ViewModel = Default?.GetNewInstance<PhrasalVerbPageViewModel>();

            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.PhrasalVerbPage);

            var toolbar = FindViewById<Toolbar>(Resource.Id.toolbar);
            if (toolbar != null)
            {
                SetSupportActionBar(toolbar);
            }

            var bottomToolbar = FindViewById<Toolbar>(Resource.Id.bottomtoolbar);
            if(bottomToolbar != null)
            {
                // The menu is inflated on the bottom toolbar itself, not through
                // OnCreateOptionsMenu, so its clicks arrive through MenuItemClick below and not
                // through OnOptionsItemSelected.
                bottomToolbar.InflateMenu(Resource.Menu.phrasalverbpage);
                // The abbreviate item is labelled with the read-aloud string, which matches what
                // its handler does.
                bottomToolbar.Menu.FindItem(Resource.Id.abbreviate).SetTitle(Shared.Strings.QuaterioStrings.Menu_ReadAloud);
                bottomToolbar.Menu.FindItem(Resource.Id.say).SetTitle(Shared.Strings.QuaterioStrings.Menu_Pronounce);
                bottomToolbar.Menu.FindItem(Resource.Id.translate).SetTitle(Shared.Strings.QuaterioStrings.Menu_Translate);
                // Abbreviate reads the verb aloud through the TTS service; say and translate go to
                // the view model.
                bottomToolbar.MenuItemClick += (sender, e) =>
                {
                    if (e.Item.ItemId == Resource.Id.abbreviate)
                    {
                        var service = Default.GetInstance<ITextToSpeechService>();
                        // When no phrasal verb is loaded, the text passed is null; the second
                        // argument is always null here.
                        service.ReadText(VM.PhrasalVerbsVM?.Verb, null);
                    }
                    else if (e.Item.ItemId == Resource.Id.say)
                    {
                        VM.PhrasalVerbsVM?.Say();
                    }
                    else if (e.Item.ItemId == Resource.Id.translate)
                    {
                        VM.PhrasalVerbsVM?.Translate();
                    }
                };

            }


            var list = FindViewById<Android.Widget.ListView>(Resource.Id.Examples);
            var foot = this.LayoutInflater.Inflate(Resource.Layout.PhrasalVerbExamplesPageFooter, null);

            // The footer is not selectable and is bound to the view model by itself, since the
            // page bindings do not reach inflated footers.
            list.AddFooterView(foot, this, false);

            // The footer is bound to the VM object directly, while the page below is bound through
            // the property name.
            foot.ApplyBindings(VM, Resource.Layout.PhrasalVerbExamplesPageFooter);

            var progressbar = FindViewById<MaterialProgressBar>(Resource.Id.honormaterialprogressBar);
            // Material drawable for the indeterminate horizontal progress bar.
            progressbar.IndeterminateDrawable = new IndeterminateHorizontalProgressDrawable(this);

            // Page bindings are applied last, after the toolbars, the footer and the progress bar
            // are ready.
            this.ApplyBindings(nameof(VM), Resource.Layout.PhrasalVerbPage);
        }

        protected override void OnNavigatedReady(NavigationModeShared navigationMode)
        {
            if (navigationMode == NavigationModeShared.New)
            {
                // Appends the verb to the existing title only on new navigation, so returning does
                // not add it twice.
                SupportActionBar.Title += VM.PhrasalVerbsVM?.Verb;
            }
        }
    }
}
