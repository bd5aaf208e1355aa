/*
 * Methods that mention members of Android widgets, view models and library types, so that the
 * Xamarin linker sees those members referenced and keeps them in the build. Other code reaches
 * these members only by name at run time. Each body only needs to name a member: subscribing to an
 * event, reading and writing a property, or calling a method with dummy arguments. What the bodies
 * would do at run time does not matter. A member newly reached only by name needs a matching
 * reference added here.
 */
using System;
using System.Collections.Specialized;
using System.Windows.Input;
using System.ComponentModel;
using System.Globalization;
using System.Security.Cryptography;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Text.Method;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Quaterio.Shared.ViewModel;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using Com.Ixbetia.Drm;
using Plugin.InAppBilling;
using Xamarin.Essentials;
using ZhangHai.Android.MaterialProgressBar;
using Activity = Android.App.Activity;
using Akavache.Sqlite3;

namespace Quaterio.Droid
{
    // This class is never actually executed, but when Xamarin linking is enabled it does how to ensure types and properties
    // are preserved in the deployed app
    public class LinkerPleaseInclude
    {
        /// <summary>
        /// Subscribing each handler to ListView.ItemClick keeps those MainPageViewModel handlers,
        /// whose signatures match that event.
        /// </summary>
        public void Include(MainPageViewModel vm)
        {
            var listView = new ListView(null);
            listView.ItemClick += vm.HandleDialogueGroupItemClick;
            listView.ItemClick += vm.HandleRandomDialogueItemClick;
            listView.ItemClick += vm.HandleRecentDialogueItemClick;
            listView.ItemClick += vm.HandleVideoGroupItemClick;
        }

        /// <summary>
        /// The null arguments only serve to name SelectLesson and SelectGroup; any values with the
        /// right types would do.
        /// </summary>
        public void Include(LessonDetailsViewModel vm)
        {
            vm.SelectLesson(null, null);
            vm.SelectGroup(null, null);
        }

        /// <summary>
        /// Names PlayItem the same way, with placeholder arguments.
        /// </summary>
        public void Include(PlaylistPageViewModel vm)
        {
            vm.PlayItem(null, null);
        }

        public void Include(GroupPageViewModel vm)
        {
            var listView = new ListView(null);
            listView.ItemClick += vm.HandleDialogueItemClick;
        }

        public void Include(VideoGroupPageViewModel vm)
        {
            var listView = new ListView(null);
            listView.ItemClick += vm.HandleVideoItemClick;
        }

        public void Include(VocabularyQuizPageViewModel vm)
        {
            var listView = new ListView(null);
            listView.ItemClick += vm.HandleSentenceItemClick;
        }

        public void Include(VocabularyQuizSelectWordViewModel vm)
        {
            var listView = new ListView(null);
            listView.ItemClick += vm.HandleWordItemClick;
        }

        /// <summary>
        /// Assigning LinkMovementMethod.Instance keeps both the singleton getter and TextView's
        /// MovementMethod setter.
        /// </summary>
        public void Include(LinkMovementMethod method)
        {
            new TextView(null).MovementMethod = LinkMovementMethod.Instance;
        }

        public void Include(ImageView imageView)
        {
            imageView.SetImageDrawable(null);
        }

        /// <summary>
        /// Each property assigned here keeps its setter; the values themselves are arbitrary.
        /// </summary>
        public void Include(ImageButton imageButton)
        {
            imageButton.SetImageDrawable(null);
            imageButton.ImageAlpha = 100;
            imageButton.Enabled = false;
            imageButton.ContentDescription = "";
        }

        public void Include(Button button)
        {
            button.Enabled = false;
            button.ContentDescription = "";
            button.Text = "";
        }

        public void Include(SeekBar seekBar)
        {
            // Both -= and += read and then write, so Progress and Max keep their getters and
            // setters.
            seekBar.Progress -= 1;
            seekBar.Max -= 1;

            seekBar.ProgressChanged += (sender, args) =>
            {
                seekBar.Progress += 1;
            };
        }

        public void Include(CheckBox checkBox)
        {
            // Reading and writing Checked inside the handler keeps the event, the getter and the
            // setter together.
            checkBox.CheckedChange += (sender, args) =>
            {
                checkBox.Checked = !checkBox.Checked;
            };
        }

        public void Include(Switch @switch)
        {
            @switch.CheckedChange += (sender, args) =>
            {
                @switch.Checked = !@switch.Checked;
            };

        }

        public void Include(View view)
        {
            // The conditional reads ContentDescription before writing it, so both accessors are
            // kept along with Click and the Visibility setter.
            view.Click += (s, e) => { view.ContentDescription = view.ContentDescription == null ? "" : view.ContentDescription; };
            view.Visibility = ViewStates.Visible;
        }

        public void Include(TextView text)
        {
            text.TextChanged += (sender, args) => { text.Text = text.Text ?? ""; };
            text.Hint = text.Hint ?? "";
            // States and colours are paired by index, four of each. What gets kept is the
            // ColorStateList constructor together with SetTextColor and SetLinkTextColor, not
            // these particular colours.
            var states = new int[][]
            {
                new[]{ global::Android.Resource.Attribute.StateEnabled },
                new[]{ -global::Android.Resource.Attribute.StateEnabled },
                new[]{ -global::Android.Resource.Attribute.StateChecked},
                new[]{ global::Android.Resource.Attribute.StatePressed}
            };

            var colors = new int[]
            {
                Android.Graphics.Color.Transparent, Android.Graphics.Color.Transparent,Android.Graphics.Color.Transparent,
                Android.Graphics.Color.Transparent
            };

            var myList = new ColorStateList(states, colors);

            text.SetTextColor(myList);
            text.SetLinkTextColor(myList);
        }

        public void Include(CheckedTextView text)
        {
            text.TextChanged += (sender, args) => { text.Text = text.Text ?? ""; };
            text.Hint = text.Hint ?? "";
        }

        public void Include(CompoundButton cb)
        {
            cb.CheckedChange += (sender, args) =>
            {
                cb.Checked = !cb.Checked;
            };
        }

        public void Include(EditText editText)
        {
            // The ?? reads Text before writing it, keeping both accessors of EditText's Text plus
            // its Hint setter.
            editText.TextChanged += (sender, e) => { editText.Text = editText.Text ?? ""; };
            editText.Hint = "";
        }

        public void Include(LinearLayout linearLayout)
        {
            // Tag?.ToString() reads Tag and the assignment writes it back; the null-conditional
            // skips ToString when no tag is set.
            linearLayout.Click += (s, e) => { linearLayout.Tag = linearLayout.Tag?.ToString() ?? ""; };
        }

        public void Include(MaterialProgressBar materialProgressBar)
        {
            // Negating Indeterminate touches both its getter and its setter.
            materialProgressBar.Indeterminate = !materialProgressBar.Indeterminate;
        }

        // Turns off AdapterView.ItemClick: "... is only meant to be called from Java via JNI"
        public void Include(AdapterView.ItemClickEventArgs itemClickEventArgs)
        {
            // Reading Position keeps that property of the event arguments.
            var pos = itemClickEventArgs.Position;
        }

        public void Include(Activity act)
        {
            // The ?? reads Title and the assignment writes it, so both Activity.Title accessors
            // are kept.
            act.Title = act.Title ?? "";
        }

        public void Include(Spinner spinner)
        {
            spinner.Prompt = "";
        }

        // Turns off NotifyCollectionChangedEventHandler: "... is only meant to be called from Java via JNI"
        public void Include(INotifyCollectionChanged changed)
        {
            changed.CollectionChanged += (s, e) =>
                {
		            // Formatting every property of the event arguments references all of their
		            // getters in one statement.
		            var includeNonObvious = string.Format("{0}{1}{2}{3}{4}",
                        e.Action, e.NewItems, e.NewStartingIndex, e.OldItems, e.OldStartingIndex);
                };
        }

        // Turns off INotifyCommand: "... is only meant to be called from Java via JNI"
        public void Include(ICommand command)
        {
            // One lambda keeps CanExecuteChanged, CanExecute and Execute.
            command.CanExecuteChanged += (s, e) =>
            {
                if (command.CanExecute(null)) command.Execute(null);
            };
        }

        // Turns off PropertyChangedEventhandler: "... is only meant to be called from Java via JNI"
        public void Include(INotifyPropertyChanged changed)
        {
            changed.PropertyChanged += (sender, e) =>
            {
                // Reading PropertyName keeps the getter on the event arguments.
                var the_property_name = e.PropertyName;
            };
        }

        public void Include()
        {
            // typeof(...).FullName names both Akavache SQLite cache types without creating a
            // cache. The Platform lines keep the AppContext and CurrentActivity getters of
            // Xamarin.Essentials.
            var sqlPersistent = typeof(SQLitePersistentBlobCache).FullName;
            var sqlEncrypted = typeof(SQLiteEncryptedBlobCache).FullName;
            Context context = Platform.AppContext;
            Activity activity = Platform.CurrentActivity;
        }

        // Turns off: Unable to find the default constructor on type System.Globalization.ChineseLunisolarCalendar
        public void IncludeCalendars()
        {
            // Each constructor call keeps that calendar's default constructor, so whichever
            // calendar a device's culture needs can still be created.
            new ChineseLunisolarCalendar();
            new GregorianCalendar();
            new HebrewCalendar();
            new HijriCalendar();
            new JapaneseCalendar();
            new JapaneseLunisolarCalendar();
            new KoreanCalendar();
            new KoreanLunisolarCalendar();
            new PersianCalendar();
            new TaiwanCalendar();
            new TaiwanLunisolarCalendar();
            new ThaiBuddhistCalendar();
            new UmAlQuraCalendar();
        }

        public void IncludeIxbetia()
        {
            // The null argument only serves to reference ValidateActivity, and the assignment
            // keeps the DebugLog setter.
            IxbetiaDrm.DebugLog = true;
            IxbetiaDrm.ValidateActivity(null);
        }

        public void Include(WebView webView)
        {
            // An empty URL is enough to reference LoadUrl.
            webView.LoadUrl("");
        }
    }
}
