using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using Quaterio.Droid.Tools;
using Quaterio.Shared.Mvvm;
using Quaterio.Shared.Strings;
using Quaterio.Shared.Tools;
using Quaterio.Shared.ViewModel;
using GalaSoft.MvvmLight.Ioc;
using Toolbar = AndroidX.AppCompat.Widget.Toolbar;

namespace Quaterio.Droid.Activities
{
    /// <summary>The translate page: the text, the two language spinners, the result and its buttons.</summary>
    [Activity(Theme = "@style/ActivityStandardLight", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize)]
    public class TranslateActivity : BaseActivity
    {
        public TranslatePageViewModel VM => ViewModel as TranslatePageViewModel;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            ViewModel = SimpleIoc.Default.GetNewInstance<TranslatePageViewModel>();
            base.OnCreate(savedInstanceState);
            Title = QuaterioStrings.PageName_Translate;
            SetContentView(Resource.Layout.TranslatePage);

            var toolbar = FindViewById<Toolbar>(Resource.Id.toolbar);
            if (toolbar != null)
                SetSupportActionBar(toolbar);

            BindingApplicator.ApplyBindings(this, nameof(VM), Resource.Layout.TranslatePage);
        }

        protected override void OnNavigatedReady(NavigationModeShared navigationMode)
        {
            if (navigationMode == NavigationModeShared.New)
            {
                InitLanguageSpinner(Resource.Id.translate_source_language, VM.SourceLanguages, VM.SelectedSourceLanguage, x => VM.SelectedSourceLanguage = x);
                InitLanguageSpinner(Resource.Id.translate_target_language, VM.TargetLanguages, VM.SelectedTargetLanguage, x => VM.SelectedTargetLanguage = x);
            }
        }

        /// <summary>The spinner lists the languages in order, so a position maps straight back with ElementAt.</summary>
        private void InitLanguageSpinner(int id, IEnumerable<LanguageViewModel> languages, LanguageViewModel selected, Action<LanguageViewModel> select)
        {
            var spinner = FindViewById<Spinner>(id);
            var adapter = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleSpinnerItem, languages.Select(x => x.DisplayName).ToArray());
            adapter.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
            spinner.Adapter = adapter;
            spinner.SetSelection(languages.ToList().IndexOf(selected), true);
            spinner.ItemSelected += (sender, e) => select(languages.ElementAt(e.Position));
        }
    }
}
