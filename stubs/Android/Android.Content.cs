// Stands in for Mono.Android's Android.Content (+ .PM, .Res): Context, intents with extras and flags,
// broadcast receivers, the clipboard, the package manager and the app's resources (read by the host
// from the app's Resources folder).
using System;
using System.Collections.Generic;
using Android.Content.PM;
using Android.Content.Res;
using Android.Host;
using Android.OS;
using Android.Runtime;

namespace Android.Content
{
    public abstract class Context : Java.Lang.Object
    {
        public const string AlarmService = "alarm";
        public const string ConnectivityService = "connectivity";
        public const string SearchService = "search";
        public const string LayoutInflaterService = "layout_inflater";
        public const string ClipboardService = "clipboard";

        protected Context()
        {
        }

        protected Context(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public Resources Resources => AndroidHost.Instance.AppResources;

        public string PackageName => AndroidHost.Instance.PackageName;

        public PackageManager PackageManager { get; } = new PackageManager();

        public Context ApplicationContext => Android.App.Application.Context;

        public string GetString(int resId) => Resources.GetString(resId);

        public virtual void StartActivity(Intent intent)
        {
            AndroidHost.Instance.StartActivity(this, intent, -1);
        }

        public Java.Lang.Object GetSystemService(string name) => AndroidHost.Instance.GetSystemService(this, name);
    }

    public sealed class ComponentName : Java.Lang.Object
    {
        /// <summary>
        /// The package name is dropped and only the class name is kept, unlike Android's
        /// ComponentName, which holds both.
        /// </summary>
        public ComponentName(string pkg, string cls)
        {
            ClassName = cls;
        }

        public string ClassName { get; }
    }

    [Flags]
    public enum ActivityFlags
    {
        NoHistory = 1073741824,
        SingleTop = 536870912,
        NewTask = 268435456,
        MultipleTask = 134217728,
        ClearTop = 67108864,
        ReorderToFront = 131072,
        NewDocument = 524288,
    }

    public class Intent : Java.Lang.Object
    {
        public const string ActionMain = "android.intent.action.MAIN";
        public const string ActionView = "android.intent.action.VIEW";
        public const string ActionSearch = "android.intent.action.SEARCH";
        public const string ActionSend = "android.intent.action.SEND";
        public const string ActionSendto = "android.intent.action.SENDTO";
        public const string CategoryDefault = "android.intent.category.DEFAULT";
        public const string CategoryBrowsable = "android.intent.category.BROWSABLE";
        public const string ExtraEmail = "android.intent.extra.EMAIL";
        public const string ExtraSubject = "android.intent.extra.SUBJECT";
        public const string ExtraText = "android.intent.extra.TEXT";

        public Intent()
        {
        }

        public Intent(string action)
        {
            Action = action;
        }

        public Intent(string action, Android.Net.Uri uri) : this(action)
        {
            Data = uri;
        }

        public Intent(Context packageContext, Type type)
        {
            Component = new ComponentName(packageContext?.PackageName ?? AndroidHost.Instance.PackageName, type.FullName);
            TargetType = type;
        }

        internal Type TargetType { get; }

        public string Action { get; set; }

        public Android.Net.Uri Data { get; set; }

        public string Scheme => Data?.Scheme;

        public ComponentName Component { get; set; }

        public ActivityFlags Flags { get; set; }

        public Bundle Extras { get; } = new Bundle();

        public Intent AddFlags(ActivityFlags flags)
        {
            Flags |= flags;
            return this;
        }

        public Intent SetFlags(ActivityFlags flags)
        {
            Flags = flags;
            return this;
        }

        public Intent SetAction(string action)
        {
            Action = action;
            return this;
        }

        public Intent PutExtra(string name, string value) => Put(name, value);

        public Intent PutExtra(string name, int value) => Put(name, value);

        public Intent PutExtra(string name, bool value) => Put(name, value);

        public Intent PutExtra(string name, string[] value) => Put(name, value);

        public Intent PutExtra(string name, float[] value) => Put(name, value);

        public Intent PutExtra(string name, Java.IO.ISerializable value) => Put(name, value);

        public Intent PutStringArrayListExtra(string name, IList<string> value) => Put(name, value);

        private Intent Put(string name, object value)
        {
            Extras.Values[name] = value;
            return this;
        }

        public string GetStringExtra(string name) => Extras.Values.TryGetValue(name, out var v) ? v as string : null;

        public int GetIntExtra(string name, int defaultValue) => Extras.Values.TryGetValue(name, out var v) && v is int i ? i : defaultValue;

        public string[] GetStringArrayExtra(string name) => Extras.Values.TryGetValue(name, out var v) ? v as string[] : null;

        public IList<string> GetStringArrayListExtra(string name) => Extras.Values.TryGetValue(name, out var v) ? v as IList<string> : null;

        public float[] GetFloatArrayExtra(string name) => Extras.Values.TryGetValue(name, out var v) ? v as float[] : null;
    }

    public abstract class BroadcastReceiver : Java.Lang.Object
    {
        public abstract void OnReceive(Context context, Intent intent);
    }

    public class ActivityNotFoundException : Java.Lang.RuntimeException
    {
        public ActivityNotFoundException(string message) : base(message)
        {
        }
    }

    public sealed class ClipData : Java.Lang.Object
    {
        private ClipData(string text)
        {
            Text = text;
        }

        internal string Text { get; }

        /// <summary>
        /// The label is dropped; Android's clip keeps it in its description.
        /// </summary>
        public static ClipData NewPlainText(string label, string text) => new ClipData(text);
    }

    /// <summary>The clipboard; what is put on it goes to the host's log.</summary>
    public sealed class ClipboardManager : Java.Lang.Object
    {
        private ClipData _clip;

        internal ClipboardManager()
        {
        }

        public ClipData PrimaryClip
        {
            get => _clip;
            set
            {
                _clip = value;
                AndroidHost.Instance.Report("clipboard", value?.Text);
            }
        }
    }
}

namespace Android.Content.PM
{
    [Flags]
    public enum ConfigChanges
    {
        Orientation = 128,
        ScreenSize = 1024,
    }

    public enum LaunchMode
    {
        Multiple = 0,
        SingleTop = 1,
    }

    public sealed class PackageInfo : Java.Lang.Object
    {
        internal PackageInfo(string versionName)
        {
            VersionName = versionName;
        }

        public string VersionName { get; }

        /// <summary>Milliseconds since 1970. The host installs the app afresh, so both times are equal, unless it
        /// stands for an update over an install of thirty days before (<see cref="AndroidHost.UpdatedInstall"/>).</summary>
        public long FirstInstallTime => AndroidHost.Instance.UpdatedInstall ? LastUpdateTime - (long)TimeSpan.FromDays(30).TotalMilliseconds : LastUpdateTime;

        /// <summary>
        /// Taken when this PackageInfo is made, so each GetPackageInfo call reports a new time;
        /// Android reports the stored time of the last install or update.
        /// </summary>
        public long LastUpdateTime { get; } = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
    }

    public sealed class PackageManager : Java.Lang.Object
    {
        public const string FeatureMicrophone = "android.hardware.microphone";

        internal PackageManager()
        {
        }

        /// <summary>The launcher intent of this app (any other package is not installed here).</summary>
        public Intent GetLaunchIntentForPackage(string packageName)
        {
            // The intent built here has only the main action, without the launcher category or the
            // new-task flag that Android's launch intent carries.
            var host = AndroidHost.Instance;
            var launcher = packageName == host.PackageName ? host.LauncherType : null;
            return launcher == null ? null : new Intent(Android.App.Application.Context, launcher).SetAction(Intent.ActionMain);
        }

        /// <summary>The stand-in phone has a microphone.</summary>
        public bool HasSystemFeature(string name) => name == FeatureMicrophone;

        /// <summary>
        /// Both arguments are ignored, so any package name gives this app's version; Android throws
        /// NameNotFoundException for a package that is not installed.
        /// </summary>
        public PackageInfo GetPackageInfo(string packageName, int flags)
        {
            return new PackageInfo(AndroidHost.Instance.VersionName);
        }
    }
}

namespace Android.Content.Res
{
    public sealed class ColorStateList : Java.Lang.Object
    {
        public ColorStateList(int[][] states, int[] colors)
        {
            DefaultColor = colors.Length > 0 ? colors[0] : 0;
        }

        public int DefaultColor { get; }
    }

    /// <summary>The app's resources: strings and colours from Resources/values, ids from the Resource class.</summary>
    public sealed class Resources : Java.Lang.Object
    {
        private readonly ResourceTable _table;

        internal Resources(ResourceTable table)
        {
            _table = table;
        }

        public Android.Util.DisplayMetrics DisplayMetrics { get; } = new Android.Util.DisplayMetrics();

        public string GetString(int id) => _table.GetString(id);
    }
}
