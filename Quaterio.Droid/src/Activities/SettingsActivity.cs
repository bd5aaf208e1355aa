/*
 * Shows and edits app settings through spinners, each filled from a list on a
 * SettingsPageViewModel and writing the chosen entry back to that list's selected property.
 * OnCreate creates the view model from the IoC container before the base call, inflates the layout
 * and applies bindings against the VM property. OnNavigatedReady, on a New navigation, builds the
 * spinners through Init and subscribes to SupportedLanguagesChanged so they are rebuilt whenever
 * that list changes. OnDestroy removes the subscription. Each selection handler maps a spinner
 * position straight to the same index in the view model list the spinner was built from.
 */
using AndroidX.AppCompat.Widget;
using Quaterio.Droid.Adapters;
using Quaterio.Droid.Tools;
using Quaterio.Shared.Mvvm;
using Quaterio.Shared.Tools;
using System;
using Quaterio.Shared.ViewModel;
using GalaSoft.MvvmLight.Ioc;
using System.Linq;

namespace Quaterio.Droid.Activities
{
    [global::Android.App.ActivityAttribute(
        ConfigurationChanges = global::Android.Content.PM.ConfigChanges.Orientation | global::Android.Content.PM.ConfigChanges.ScreenSize)]
    public class SettingsActivity : BaseActivity
    {
        /// <summary>
        /// Typed view of the base ViewModel; it is null until OnCreate assigns it, or if ViewModel
        /// holds another type.
        /// </summary>
        public SettingsPageViewModel VM => ViewModel as SettingsPageViewModel;

        protected override void OnCreate(global::Android.OS.Bundle savedInstanceState)
        {
            // Set before base.OnCreate so ViewModel already exists while the base class runs its
            // creation steps; GetNewInstance gives this activity its own instance instead of a
            // shared one.
            ViewModel = SimpleIoc.Default.GetNewInstance<SettingsPageViewModel>();

            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_settings);

            var toolbar = FindViewById<Toolbar>(Resource.Id.settings_toolbar);

            // The toolbar is optional in this layout; without it no support action bar is set.
            if (toolbar != null)
            {
                SetSupportActionBar(toolbar);
            }

            // add bindings
            BindingApplicator.ApplyBindings(this, "VM", Resource.Layout.activity_settings);
        }

        protected override void OnDestroy()
        {
            // Detaches the handler so the view model no longer calls into this destroyed activity;
            // removing a handler that was never added has no effect.
            VM.SupportedLanguagesChanged -= VM_SupportedLanguagesChanged;
            base.OnDestroy();
        }

        private void VM_SupportedLanguagesChanged(object sender, EventArgs e)
        {
            // re create spinners
            Init();
        }

        protected override void OnNavigatedReady(NavigationModeShared navigationMode)
        {
            // Only a New navigation builds the UI and subscribes, so other navigation modes
            // neither rebuild the spinners nor add the handler a second time.
            if (navigationMode == NavigationModeShared.New)
            {
                // new selections are available
                // create UI
                Init();

                VM.SupportedLanguagesChanged += VM_SupportedLanguagesChanged;
            }
        }

        /// <summary>
        /// Rebuilds every spinner from the current view model lists and then updates the purchase
        /// section; it can run again after a language change without stacking handlers, because
        /// each spinner init detaches its handler before attaching it.
        /// </summary>
        private void Init()
        {
            InitTranslationLanguageSpinner();
            InitSupportedLanguageSpinner();
            InitMessageTextSizeSpinner();
            InitMessageBubbleColorSpinner();
            InitMessageTextColorSpinner();
            InitVideoQualitySpinner();
            DisplayPurchaseSection();
        }

        private void DisplayPurchaseSection()
        {
            var section = FindViewById<global::Android.Widget.LinearLayout>(Resource.Id.settings_purchase_section);

            if (section != null)
            {
                // Gone rather than Invisible, so the hidden section takes no layout space.
                section.Visibility = VM.IsShowUpgrade ? global::Android.Views.ViewStates.Visible : global::Android.Views.ViewStates.Gone;
            }
        }

        private void InitTranslationLanguageSpinner()
        {
            var spinner = FindViewById<global::Android.Widget.Spinner>(Resource.Id.settings_target_language);
            // Detach-then-attach leaves exactly one subscription however many times Init runs.
            spinner.ItemSelected -= TranslationLanguage_ItemSelected;
            spinner.ItemSelected += TranslationLanguage_ItemSelected;

            // Create an ArrayAdapter using the string array and a default spinner layout
            var adapter = new global::Android.Widget.ArrayAdapter<string>(
                this, Android.Resource.Layout.SimpleSpinnerItem, VM.TranslationLanguages.Select(x => x.DisplayName).ToArray());

            // Specify the layout to use when the list of choices appears
            adapter.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);

            // Apply the adapter to the spinner
            spinner.Adapter = adapter;

            // select selectedlanguage
            spinner.SetSelection(VM.TranslationLanguages.ToList().FindIndex(x => x.Code == VM.SelectedTranslationLanguage?.Code), true);

            // PerformClick opens the dropdown programmatically when the view model flags it as
            // open, so a rebuilt spinner reappears in its open state.
            if (VM.IsTranslationLanguageDropDownOpen)
            {
                spinner.PerformClick();
            }
        }

        private void TranslationLanguage_ItemSelected(object sender, global::Android.Widget.AdapterView.ItemSelectedEventArgs e)
        {
            var spinner = (global::Android.Widget.Spinner)sender;
            // Position indexes TranslationLanguages directly; this holds only while that list
            // yields the same order the adapter was built from.
            VM.SelectedTranslationLanguage = VM.TranslationLanguages.ElementAt(e.Position);
        }

        private void InitSupportedLanguageSpinner()
        {
            // Without a supported-language list the source spinner is left as it was, keeping any
            // earlier adapter and handler.
            if (VM.SupportedLanguages == null)
            {
                return;
            }

            var spinner = FindViewById<global::Android.Widget.Spinner>(Resource.Id.settings_source_language);

            if (spinner != null)
            {
                // Create an ArrayAdapter using the string array and a default spinner layout
                var adapter = new global::Android.Widget.ArrayAdapter<string>(
                    this, global::Android.Resource.Layout.SimpleSpinnerItem, VM.SupportedLanguages.Select(x => x.DisplayName).ToArray());

                adapter?.SetDropDownViewResource(global::Android.Resource.Layout.SimpleSpinnerDropDownItem);

                // Apply the adapter to the spinner
                spinner.Adapter = adapter;

                // select selectedlanguage
                spinner.SetSelection(VM.SupportedLanguages.ToList().FindIndex(x => x.Locale == VM.SelectedSupportedLanguage?.Locale), false);

                // Here the handler is attached after the initial selection is set, unlike the
                // other spinners.
                spinner.ItemSelected -= SupportedLanguage_ItemSelected;
                spinner.ItemSelected += SupportedLanguage_ItemSelected;

                // When the selector is hidden, the spinner and its caption collapse together, but
                // the adapter and handler are still set up.
                if (!VM.IsLanguageSelectorVisible)
                {
                    spinner.Visibility = global::Android.Views.ViewStates.Gone;
                    var caption = FindViewById<global::Android.Widget.TextView>(Resource.Id.settings_source_language_caption);
                    if (caption != null)
                    {
                        caption.Visibility = global::Android.Views.ViewStates.Gone;
                    }
                }
            }
        }

        private void SupportedLanguage_ItemSelected(object sender, global::Android.Widget.AdapterView.ItemSelectedEventArgs e)
        {
            var newLang = VM.SupportedLanguages.ElementAt(e.Position);

            // Equals uses the language type's own equality, which is reference equality unless
            // overridden; a report of the already selected language leaves the property unwritten.
            if (Equals(VM.SelectedSupportedLanguage, newLang))
            {
                return;
            }

            VM.SelectedSupportedLanguage = newLang;
        }

        private void InitMessageTextSizeSpinner()
        {
            var spinner = FindViewById<global::Android.Widget.Spinner>(Resource.Id.settings_text_size);
            spinner.ItemSelected -= MessageTextSize_ItemSelected;
            spinner.ItemSelected += MessageTextSize_ItemSelected;

            // Create an ArrayAdapter using the string array and a default spinner layout
            var adapter = new global::Android.Widget.ArrayAdapter<string>(
                this, Android.Resource.Layout.SimpleSpinnerItem, VM.FontSizes.Select(x => x.DisplayName).ToArray());

            // Specify the layout to use when the list of choices appears
            adapter.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);

            // Apply the adapter to the spinner
            spinner.Adapter = adapter;

            // Matched by DisplayName, so two sizes with the same name resolve to the first; with
            // no selected size, or no match, FindIndex gives -1.
            spinner.SetSelection(VM.FontSizes.ToList().FindIndex(x => x.DisplayName == VM.SelectedFontSize?.DisplayName), true);
        }

        private void MessageTextSize_ItemSelected(object sender, global::Android.Widget.AdapterView.ItemSelectedEventArgs e)
        {
            var spinner = (global::Android.Widget.Spinner)sender;
            VM.SelectedFontSize = VM.FontSizes.ElementAt(e.Position);
        }


        private void InitMessageBubbleColorSpinner()
        {
            var spinner = FindViewById<global::Android.Widget.Spinner>(Resource.Id.settings_background_color);
            spinner.ItemSelected -= MessageBubbleColor_ItemSelected;
            spinner.ItemSelected += MessageBubbleColor_ItemSelected;

            // Materialized once so the adapter and the index lookup below work on the same item
            // order.
            var items = VM.MessageBubbleColors.ToArray();
            var adapter = new ColorDropdownAdapter(items);

            spinner.Adapter = adapter;

            // With no selected bubble color the spinner keeps its default position.
            if (VM.SelectedMessageBubbleColor != null)
            {
                // Matched by color value through IsSame rather than by object identity; if nothing
                // matches, sel is null and IndexOf gives -1 unless the array holds a null entry.
                var sel = items.FirstOrDefault(x => x.Color.IsSame(VM.SelectedMessageBubbleColor.Color));
                var index = Array.IndexOf(items, sel);

                spinner.SetSelection(index, true);
            }
        }

        private void MessageBubbleColor_ItemSelected(object sender, global::Android.Widget.AdapterView.ItemSelectedEventArgs e)
        {
            var spinner = (global::Android.Widget.Spinner)sender;
            // Indexes the view model's collection, not the items array the adapter holds; the two
            // agree only while MessageBubbleColors yields the same order each time.
            VM.SelectedMessageBubbleColor = VM.MessageBubbleColors.ElementAt(e.Position);
        }


        private void InitMessageTextColorSpinner()
        {
            var spinner = FindViewById<global::Android.Widget.Spinner>(Resource.Id.settings_text_color);
            spinner.ItemSelected -= MessageTextColor_ItemSelected;
            spinner.ItemSelected += MessageTextColor_ItemSelected;

            var items = VM.MessageForegroundColors.ToArray();
            var adapter = new ColorDropdownAdapter(items);

            spinner.Adapter = adapter;

            if (VM.SelectedMessageForegroundColor != null)
            {
                // Same value-based lookup as the bubble colors, applied to the foreground list.
                var sel = items.FirstOrDefault(x => x.Color.IsSame(VM.SelectedMessageForegroundColor.Color));
                var index = Array.IndexOf(items, sel);

                spinner.SetSelection(index, true);
            }
        }

        private void MessageTextColor_ItemSelected(object sender, global::Android.Widget.AdapterView.ItemSelectedEventArgs e)
        {
            var spinner = (global::Android.Widget.Spinner)sender;
            // Position maps into MessageForegroundColors under the same ordering assumption as the
            // bubble color handler.
            VM.SelectedMessageForegroundColor = VM.MessageForegroundColors.ElementAt(e.Position);
        }

        private void InitVideoQualitySpinner()
        {
            var spinner = FindViewById<global::Android.Widget.Spinner>(Resource.Id.settings_video_quality);
            spinner.ItemSelected -= VideoQuality_ItemSelected;
            spinner.ItemSelected += VideoQuality_ItemSelected;

            // Create an ArrayAdapter using the string array and a default spinner layout
            var adapter = new global::Android.Widget.ArrayAdapter<string>(
                this, Android.Resource.Layout.SimpleSpinnerItem, VM.VideoQualities.Select(x => x.DisplayName).ToArray());

            // Specify the layout to use when the list of choices appears
            adapter.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);

            // Apply the adapter to the spinner
            spinner.Adapter = adapter;

            // Compared by DisplayName; with no selected quality the comparison is against null and
            // finds nothing unless an entry has a null DisplayName.
            spinner.SetSelection(VM.VideoQualities.ToList().FindIndex(x => x.DisplayName == VM.SelectedVideoQuality?.DisplayName), true);
        }

        private void VideoQuality_ItemSelected(object sender, global::Android.Widget.AdapterView.ItemSelectedEventArgs e)
        {
            var spinner = (global::Android.Widget.Spinner)sender;
            VM.SelectedVideoQuality = VM.VideoQualities.ElementAt(e.Position);
        }
    }
}
