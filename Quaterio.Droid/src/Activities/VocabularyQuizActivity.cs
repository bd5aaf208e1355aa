/*
 * Runs one vocabulary quiz page. The bottom toolbar's three menu items get titles from the shared
 * strings and route taps to the view model's check, clear and solution actions, after which layout
 * bindings are applied. In New navigation mode the action bar title gets the quiz ordinal
 * appended, and the text view is filled with HTML from the view model.
 */
using Android.App;
using Android.OS;
using Android.Views;
using AndroidX.AppCompat.Widget;
using Quaterio.Droid.Tools;
using Strings = Quaterio.Shared.Strings;
using Quaterio.Shared.Mvvm;
using Quaterio.Shared.Tools;
using Quaterio.Shared.ViewModel;
using GalaSoft.MvvmLight.Ioc;

namespace Quaterio.Droid.Activities
{
    [Activity(ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.ScreenSize)]
    public class VocabularyQuizActivity : Tools.BaseActivity
    {
        public VocabularyQuizPageViewModel VM => ViewModel as VocabularyQuizPageViewModel;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            ViewModel = SimpleIoc.Default.GetNewInstance<VocabularyQuizPageViewModel>();
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_vocquiz);
            var toolbar = FindViewById<Toolbar>(Resource.Id.topToolbar);
            if (toolbar != null)
                SetSupportActionBar(toolbar);

            var bottomMenu = FindViewById<Toolbar>(Resource.Id.bottomToolbar);
            if(bottomMenu != null)
            {
                bottomMenu.InflateMenu(Resource.Menu.vocquiz_bottommenu);
                var check = bottomMenu.Menu.FindItem(Resource.Id.actionCheck);
                check.SetTitle(Strings.QuaterioStrings.Menu_Check);
                var clear = bottomMenu.Menu.FindItem(Resource.Id.actionClear);
                clear.SetTitle(Strings.QuaterioStrings.Menu_Clear);
                var answer = bottomMenu.Menu.FindItem(Resource.Id.actionSolution);
                answer.SetTitle(Strings.QuaterioStrings.Menu_Solution);
                // CheckAnswers is asynchronous and is started without awaiting through
                // FireAndForgetSafeAsync. Clearing and showing the solution run synchronously, and
                // item ids other than these three are ignored.
                bottomMenu.MenuItemClick += (sender, e) =>
                {
                    if (e.Item.ItemId == Resource.Id.actionCheck)
                        VM.CheckAnswers().FireAndForgetSafeAsync();
                    else if (e.Item.ItemId == Resource.Id.actionClear)
                        VM.ClearQuiz();
                    else if (e.Item.ItemId == Resource.Id.actionSolution)
                        VM.ShowAnswers();
                };
            }
            BindingApplicator.ApplyBindings(this, "VM", Resource.Layout.activity_vocquiz);
        }

        protected override void OnNavigatedReady(NavigationModeShared navigationMode)
        {
            if (navigationMode == NavigationModeShared.New)
            {
                var actionBar = SupportActionBar;
                // A title "Quiz" with Ordinal 3 becomes "Quiz - 3". This runs only in New mode, so
                // other navigation modes do not append the ordinal again.
                actionBar.Title = actionBar.Title + " - " + VM.Ordinal;


                var textView = FindViewById<Android.Widget.TextView>(Resource.Id.text);

                if(textView != null)
                {
                    // The formatted HTML can contain links, and LinkMovementMethod is what makes
                    // them respond to taps instead of rendering as plain text.
                    textView.TextFormatted = VM.WordsHtmlified.GetHtml();
                    textView.MovementMethod = Android.Text.Method.LinkMovementMethod.Instance;
                }
            }   
        }
    }
}
