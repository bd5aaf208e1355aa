// Stands in for Mono.Android's Android.App: the application and activity lifecycle (run by the host in
// Host.cs), the manifest attributes, dialogs, notifications, pending intents, alarms and search.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Content.PM;
using Android.Host;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ApplicationAttribute : Attribute
    {
        public bool Debuggable { get; set; }
        public bool AllowBackup { get; set; }
        public string NetworkSecurityConfig { get; set; }
        public bool UsesCleartextTraffic { get; set; }
        public string Label { get; set; }
        public string Icon { get; set; }
        public string Theme { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public bool MainLauncher { get; set; }
        public string Label { get; set; }
        public string Icon { get; set; }
        public string Theme { get; set; }
        public string Name { get; set; }
        public bool NoHistory { get; set; }
        public bool Exported { get; set; }
        public LaunchMode LaunchMode { get; set; }
        public ConfigChanges ConfigurationChanges { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions)
        {
            Actions = actions;
        }

        public string[] Actions { get; }
        public string[] Categories { get; set; }
        public string DataScheme { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class MetaDataAttribute : Attribute
    {
        public MetaDataAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; }
        public string Value { get; set; }
        public string Resource { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class BroadcastReceiverAttribute : Attribute
    {
        public bool Enabled { get; set; }
        public bool Exported { get; set; }
    }

    public enum Result
    {
        Canceled = 0,
        Ok = -1,
    }

    /// <summary>The app object; the host creates it through its (IntPtr, JniHandleOwnership) constructor.</summary>
    public class Application : Context
    {
        private readonly List<IActivityLifecycleCallbacks> _callbacks = new List<IActivityLifecycleCallbacks>();

        public Application()
        {
        }

        protected Application(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public static Context Context { get; internal set; }

        public virtual void OnCreate()
        {
        }

        public virtual void OnTerminate()
        {
        }

        public void RegisterActivityLifecycleCallbacks(IActivityLifecycleCallbacks callback)
        {
            _callbacks.Add(callback);
        }

        public void UnregisterActivityLifecycleCallbacks(IActivityLifecycleCallbacks callback)
        {
            _callbacks.Remove(callback);
        }

        internal void Dispatch(Action<IActivityLifecycleCallbacks> call)
        {
            foreach (var callback in _callbacks.ToArray())
                call(callback);
        }

        public interface IActivityLifecycleCallbacks
        {
            void OnActivityCreated(Activity activity, Bundle savedInstanceState);
            void OnActivityDestroyed(Activity activity);
            void OnActivityPaused(Activity activity);
            void OnActivityResumed(Activity activity);
            void OnActivitySaveInstanceState(Activity activity, Bundle outState);
            void OnActivityStarted(Activity activity);
            void OnActivityStopped(Activity activity);
        }
    }

    public abstract class Service : Context
    {
    }

    /// <summary>
    /// A screen. The host creates it from an intent and runs its lifecycle; the base lifecycle methods
    /// report to the application's lifecycle callbacks, as Android's do.
    /// </summary>
    public class Activity : Context
    {
        private ViewGroup _content;
        private string _title;

        public Activity()
        {
        }

        public Intent Intent { get; set; }

        public Application Application => Application.Context as Application;

        public ComponentName ComponentName => new ComponentName(PackageName, GetType().FullName);

        public string Title
        {
            get => _title ?? AndroidHost.Instance.LabelOf(GetType());
            set
            {
                _title = value;
                TitleChanged(value);
            }
        }

        public bool IsFinishing { get; internal set; }

        public bool IsDestroyed { get; internal set; }

        public LayoutInflater LayoutInflater => LayoutInflater.From(this);

        public MenuInflater MenuInflater => new MenuInflater(this);

        internal ViewGroup Content => _content ??= new FrameLayout(this) { Id = Android.Resource.Id.Content };

        internal Menu OptionsMenu { get; } = new Menu();

        internal bool Resumed { get; set; }

        internal bool Started { get; set; }

        internal Activity ResultTo { get; set; }

        internal int RequestCode { get; set; } = -1;

        internal Result ResultCode { get; private set; } = Result.Canceled;

        internal Intent ResultData { get; private set; }

        public void SetContentView(int layoutResID)
        {
            Content.RemoveAllViews();
            LayoutInflater.Inflate(layoutResID, Content, true);
        }

        public T FindViewById<T>(int id) where T : View => Content.FindViewById<T>(id);

        public View FindViewById(int id) => Content.FindViewById(id);

        public void StartActivityForResult(Intent intent, int requestCode)
        {
            AndroidHost.Instance.StartActivity(this, intent, requestCode);
        }

        public void SetResult(Result resultCode)
        {
            SetResult(resultCode, null);
        }

        public void SetResult(Result resultCode, Intent data)
        {
            ResultCode = resultCode;
            ResultData = data;
        }

        public virtual void Finish()
        {
            AndroidHost.Instance.Finish(this);
        }

        public virtual void OnBackPressed()
        {
            Finish();
        }

        public void InvalidateOptionsMenu()
        {
            AndroidHost.Instance.Post(() => AndroidHost.Instance.CreateOptionsMenu(this));
        }

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
            Application?.Dispatch(c => c.OnActivityCreated(this, savedInstanceState));
        }

        protected virtual void OnStart()
        {
            Application?.Dispatch(c => c.OnActivityStarted(this));
        }

        protected virtual void OnRestart()
        {
        }

        protected virtual void OnResume()
        {
            Application?.Dispatch(c => c.OnActivityResumed(this));
        }

        protected virtual void OnPause()
        {
            Application?.Dispatch(c => c.OnActivityPaused(this));
        }

        protected virtual void OnStop()
        {
            Application?.Dispatch(c => c.OnActivityStopped(this));
        }

        protected virtual void OnDestroy()
        {
            Application?.Dispatch(c => c.OnActivityDestroyed(this));
        }

        protected virtual void OnNewIntent(Intent intent)
        {
        }

        protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
        }

        protected virtual void OnSaveInstanceState(Bundle outState)
        {
            Application?.Dispatch(c => c.OnActivitySaveInstanceState(this, outState));
        }

        protected virtual void OnRestoreInstanceState(Bundle savedInstanceState)
        {
        }

        internal virtual void TitleChanged(string title)
        {
        }

        public virtual bool OnCreateOptionsMenu(IMenu menu) => true;

        public virtual bool OnPrepareOptionsMenu(IMenu menu) => true;

        public virtual bool OnOptionsItemSelected(IMenuItem item) => false;

        internal virtual Menu MenuForOptions => OptionsMenu;

        internal virtual bool SelectMenuItem(IMenuItem item) => OnOptionsItemSelected(item);

        public void RegisterForContextMenu(View view)
        {
            view.ContextMenuOwner = this;
        }

        public virtual void OnCreateContextMenu(IContextMenu menu, View v, IContextMenuContextMenuInfo menuInfo)
        {
        }

        public virtual bool OnContextItemSelected(IMenuItem item) => false;

        /// <summary>Shows the context menu this activity fills for the view as a popup menu (the console's `menu ID` picks from it).</summary>
        internal bool ShowContextMenu(View view)
        {
            var popup = new PopupMenu(this, view);
            OnCreateContextMenu((IContextMenu)popup.Menu, view, null);
            popup.SetOnMenuItemClickListener(new ContextItemListener(this));
            popup.Show();
            return true;
        }

        private sealed class ContextItemListener : Java.Lang.Object, PopupMenu.IOnMenuItemClickListener
        {
            private readonly Activity _activity;

            internal ContextItemListener(Activity activity)
            {
                _activity = activity;
            }

            public bool OnMenuItemClick(IMenuItem item) => _activity.OnContextItemSelected(item);
        }

        /// <summary>
        /// The saved-state bundle is always null here, so OnCreate never sees state to restore;
        /// Android passes the bundle saved before the activity was recreated.
        /// </summary>
        internal void PerformCreate() => OnCreate(null);

        internal void PerformStart()
        {
            OnStart();
            Started = true;
        }

        internal void PerformRestart() => OnRestart();

        internal void PerformResume()
        {
            OnResume();
            Resumed = true;
        }

        internal void PerformPause()
        {
            Resumed = false;
            OnPause();
        }

        internal void PerformStop()
        {
            Started = false;
            OnStop();
        }

        internal virtual void PerformDestroy()
        {
            OnDestroy();
            IsDestroyed = true;
        }

        internal void PerformNewIntent(Intent intent) => OnNewIntent(intent);

        internal void PerformActivityResult(int requestCode, Result resultCode, Intent data) => OnActivityResult(requestCode, resultCode, data);
    }

    public sealed class DialogClickEventArgs : EventArgs
    {
        public DialogClickEventArgs(int which)
        {
            Which = which;
        }

        public int Which { get; }
    }

    /// <summary>A window over the current screen; the host lists shown dialogs and presses their buttons.</summary>
    public class Dialog : Java.Lang.Object
    {
        private readonly SortedDictionary<int, (string Label, EventHandler<DialogClickEventArgs> Handler)> _buttons =
            new SortedDictionary<int, (string, EventHandler<DialogClickEventArgs>)>();

        public Dialog(Context context)
        {
            Context = context;
        }

        public Context Context { get; }

        public bool IsShowing { get; private set; }

        internal string TitleText { get; private set; }

        internal string MessageText { get; set; }

        internal View ContentView { get; set; }

        internal bool Cancelable => true;

        internal IEnumerable<KeyValuePair<int, (string Label, EventHandler<DialogClickEventArgs> Handler)>> Buttons => _buttons;

        public event EventHandler CancelEvent;

        public event EventHandler DismissEvent;

        public void SetTitle(string title)
        {
            TitleText = title;
        }

        public void SetContentView(View view)
        {
            ContentView = view;
        }

        public virtual void Show()
        {
            IsShowing = true;
            AndroidHost.Instance.ShowDialog(this);
        }

        public void Dismiss()
        {
            if (!IsShowing)
                return;
            IsShowing = false;
            AndroidHost.Instance.DismissDialog(this);
            DismissEvent?.Invoke(this, EventArgs.Empty);
        }

        public void Cancel()
        {
            CancelEvent?.Invoke(this, EventArgs.Empty);
            Dismiss();
        }

        internal void SetButton(int which, string label, EventHandler<DialogClickEventArgs> handler)
        {
            _buttons[which] = (label, handler);
        }

        /// <summary>Presses button 1 (positive), 2 (negative) or 3 (neutral); the dialog then closes.</summary>
        internal virtual void Press(int button, string input)
        {
            var which = -button;
            if (!_buttons.TryGetValue(which, out var entry))
                throw new ArgumentException("The dialog has no button " + button + ".");
            entry.Handler?.Invoke(this, new DialogClickEventArgs(which));
            Dismiss();
        }
    }

    public class AlertDialog : Dialog
    {
        protected AlertDialog(Context context) : base(context)
        {
        }

        public void SetMessage(string message)
        {
            MessageText = message;
        }

        public void SetView(View view)
        {
            ContentView = view;
        }

        public void SetButton(string text, EventHandler<DialogClickEventArgs> handler)
        {
            SetButton(-1, text, handler);
        }

        public void SetButton2(string text, EventHandler<DialogClickEventArgs> handler)
        {
            SetButton(-2, text, handler);
        }

        internal override void Press(int button, string input)
        {
            if (input != null)
                AndroidHost.TypeInto(AndroidHost.Typeable(ContentView), input);
            base.Press(button, input);
        }

        public class Builder : Java.Lang.Object
        {
            private readonly AlertDialog _dialog;

            public Builder(Context context)
            {
                _dialog = new AlertDialog(context);
            }

            /// <summary>
            /// The theme resource id is ignored here; Android's builder gives the dialog it creates
            /// that theme.
            /// </summary>
            public Builder(Context context, int themeResId) : this(context)
            {
            }

            /// <summary>
            /// Each call returns the one dialog the constructor made, while Android's Create builds
            /// a new dialog every time; this builder also has none of the Set methods, so title,
            /// message and buttons go on the dialog itself.
            /// </summary>
            public AlertDialog Create() => _dialog;
        }
    }

    /// <summary>A time picker dialog; `dialog 1 HH:MM` sets the time and presses OK.</summary>
    public class TimePickerDialog : AlertDialog
    {
        /// <summary>
        /// The theme resource id and is24HourView are ignored here; on Android they set the
        /// dialog's theme and whether the picker shows a 24-hour clock.
        /// </summary>
        public TimePickerDialog(Context context, int themeResId, IOnTimeSetListener listener, int hourOfDay, int minute, bool is24HourView) : base(context)
        {
            var picker = new TimePicker(context) { Hour = hourOfDay, Minute = minute };
            SetView(picker);
            SetButton("OK", (s, e) => listener?.OnTimeSet(picker, picker.Hour, picker.Minute));
            SetButton2("Cancel", null);
        }

        public interface IOnTimeSetListener
        {
            void OnTimeSet(TimePicker view, int hourOfDay, int minute);
        }
    }

    public enum DialogFragmentStyle
    {
        Normal = 0,
        NoTitle = 1,
        NoFrame = 2,
        NoInput = 3,
    }

    /// <summary>The framework dialog fragment (only its overridable parts; nothing here shows it).</summary>
    public class DialogFragment : Java.Lang.Object
    {
        public Bundle Arguments { get; set; }

        public virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;

        public virtual void OnDestroy()
        {
        }

        /// <summary>
        /// Does nothing here; Android's DialogFragment keeps the style and theme and uses them when
        /// it creates its dialog.
        /// </summary>
        public void SetStyle(DialogFragmentStyle style, int theme)
        {
        }
    }

    public enum NotificationImportance
    {
        Default = 3,
    }

    public enum NotificationVisibility
    {
        Public = 1,
    }

    public class NotificationChannel : Java.Lang.Object
    {
        /// <summary>
        /// The id, name and importance are not kept here, so a channel carries only its lockscreen
        /// visibility; Android's channel stores all three.
        /// </summary>
        public NotificationChannel(string id, string name, NotificationImportance importance)
        {
        }

        public NotificationVisibility LockscreenVisibility { get; set; }

        /// <summary>
        /// Does nothing here; Android's channel records whether its notifications vibrate.
        /// </summary>
        public void EnableVibration(bool vibration)
        {
        }
    }

    public class Notification : Java.Lang.Object
    {
        internal string Title { get; set; }

        internal string Text { get; set; }

        internal PendingIntent ContentIntent { get; set; }

        internal bool AutoCancel { get; set; }
    }

    [Flags]
    public enum PendingIntentFlags
    {
        CancelCurrent = 268435456,
        UpdateCurrent = 134217728,
        Immutable = 67108864,
    }

    /// <summary>An intent to send later; two are the same when kind, request code, action and target match.</summary>
    public sealed class PendingIntent : Java.Lang.Object
    {
        private readonly bool _broadcast;
        private readonly int _requestCode;

        private PendingIntent(Context context, bool broadcast, int requestCode, Intent intent)
        {
            _broadcast = broadcast;
            _requestCode = requestCode;
            Intent = intent;
            Context = context;
        }

        internal Intent Intent { get; }

        internal Context Context { get; }

        /// <summary>
        /// The flags are ignored and a new object is made on every call, so CancelCurrent or
        /// UpdateCurrent change nothing here; Android hands back one shared token for matching
        /// intents and applies those flags to it.
        /// </summary>
        public static PendingIntent GetBroadcast(Context context, int requestCode, Intent intent, PendingIntentFlags flags)
        {
            return new PendingIntent(context, true, requestCode, intent);
        }

        /// <summary>
        /// As with GetBroadcast, the flags are ignored and every call makes a new object.
        /// </summary>
        public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, PendingIntentFlags flags)
        {
            return new PendingIntent(context, false, requestCode, intent);
        }

        public void Send()
        {
            if (_broadcast)
                AndroidHost.Instance.SendBroadcast(Context, Intent);
            else
                AndroidHost.Instance.StartActivity(Context, Intent, -1);
        }

        /// <summary>
        /// Matching here looks only at kind, request code, action and target class name; Android
        /// also compares the intent's data, type, package and categories, so intents that differ
        /// only in those are equal here but not on Android.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj is PendingIntent other && other._broadcast == _broadcast && other._requestCode == _requestCode
                && other.Intent.Action == Intent.Action && other.Intent.Component?.ClassName == Intent.Component?.ClassName;
        }

        public override int GetHashCode() => HashCode.Combine(_broadcast, _requestCode, Intent.Action);
    }

    public enum AlarmType
    {
        RtcWakeup = 0,
    }

    /// <summary>Keeps alarms; the console's `alarm` command fires the earliest.</summary>
    public sealed class AlarmManager : Java.Lang.Object
    {
        internal AlarmManager()
        {
        }

        /// <summary>
        /// The alarm type is ignored; only the trigger time and the operation reach the host.
        /// </summary>
        public void Set(AlarmType type, long triggerAtMillis, PendingIntent operation)
        {
            AndroidHost.Instance.SetAlarm(triggerAtMillis, operation);
        }

        public void Cancel(PendingIntent operation)
        {
            AndroidHost.Instance.CancelAlarm(operation);
        }
    }

    public sealed class SearchableInfo : Java.Lang.Object
    {
        internal SearchableInfo(ComponentName searchActivity)
        {
            SearchActivity = searchActivity;
        }

        public ComponentName SearchActivity { get; }
    }

    public sealed class SearchManager : Java.Lang.Object
    {
        public const string Query = "query";

        internal SearchManager()
        {
        }

        /// <summary>
        /// Returns info for any component given; Android returns null for an activity that declares
        /// no searchable configuration.
        /// </summary>
        public SearchableInfo GetSearchableInfo(ComponentName componentName) => new SearchableInfo(componentName);
    }
}
