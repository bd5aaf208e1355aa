// The Android host stand-in: it does Android's part for an app assembly on plain .NET. It creates the
// [Application] class, runs a main queue (the UI thread's looper, also the SynchronizationContext of
// the app's awaits), starts and finishes activities with their lifecycle, keeps dialogs, alarms and
// notifications, and logs what would leave the app (toasts, opened links, mail, speech, ...).
// The console and the test API over it are in Host.Console.cs; resources and layouts in Host.Resources.cs.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Net;
using Android.Runtime;
using Android.Speech;
using Android.Widget;
using Activity = Android.App.Activity;

namespace Android.Host
{
    public sealed partial class AndroidHost
    {
        private static AndroidHost _instance;

        private readonly ConcurrentQueue<Action> _queue = new ConcurrentQueue<Action>();
        private readonly AutoResetEvent _posted = new AutoResetEvent(false);
        private readonly MainContext _context;
        private readonly List<Activity> _stack = new List<Activity>();
        private readonly List<Dialog> _dialogs = new List<Dialog>();
        private readonly List<string> _log = new List<string>();
        private readonly List<Exception> _errors = new List<Exception>();
        private readonly List<(long At, PendingIntent Operation)> _alarms = new List<(long, PendingIntent)>();
        private readonly SortedDictionary<int, Notification> _notifications = new SortedDictionary<int, Notification>();
        private readonly AlarmManager _alarmManager = new AlarmManager();
        private readonly ClipboardManager _clipboard = new ClipboardManager();
        private (Activity Caller, int RequestCode)? _speech;
        private Assembly _app;
        private Thread _mainThread;

        private AndroidHost()
        {
            _context = new MainContext(this);
            HttpWatch.Start();
        }

        internal static AndroidHost Instance => _instance ??= new AndroidHost();

        /// <summary>The booted host, or null before <see cref="Boot(Assembly)"/>.</summary>
        public static AndroidHost Current => _instance?.Application != null ? _instance : null;

        public Application Application { get; private set; }

        /// <summary>The activity on top, or null when none is left.</summary>
        public Activity CurrentActivity => _stack.LastOrDefault();

        public IReadOnlyList<Activity> Activities => _stack.ToList();

        /// <summary>What went to the outside, one line each: "toast: …", "open: URL", "notification: …", "speak: …".</summary>
        public IReadOnlyList<string> Log
        {
            get
            {
                lock (_log)
                    return _log.ToList();
            }
        }

        /// <summary>Exceptions the app threw on the main queue (Android would have crashed).</summary>
        public IReadOnlyList<Exception> Errors => _errors.ToList();

        /// <summary>How long the main queue must stay empty, with no web request open, before a step counts as done.</summary>
        public int QuietMilliseconds { get; set; } = 400;

        public int SettleTimeoutMilliseconds { get; set; } = 15000;

        public bool Killed { get; private set; }

        /// <summary>The installed app is an update over an earlier install (its first-install time comes before its last update).</summary>
        public bool UpdatedInstall { get; set; }

        internal ResourceTable Resources { get; private set; } = new ResourceTable(null, null);

        internal Resources AppResources { get; private set; }

        internal LayoutInflation Inflater { get; private set; }

        internal string PackageName { get; private set; } = "app";

        internal string VersionName { get; private set; } = "1.0";

        internal Type LauncherType { get; private set; }

        internal PopupMenu Popup { get; set; }

        internal Dialog TopDialog => _dialogs.LastOrDefault();

        private string AppLabel { get; set; }

        /// <summary>Boots the app with its resources from Resources/ beside the running program.</summary>
        public static AndroidHost Boot(Assembly app) => Boot(app, Path.Combine(AppContext.BaseDirectory, "Resources"));

        /// <summary>
        /// Creates the [Application] class through its (IntPtr, JniHandleOwnership) constructor, sets
        /// Application.Context, calls OnCreate and starts the [Activity(MainLauncher = true)] activity.
        /// A process holds one app: booting again returns the running host.
        /// </summary>
        public static AndroidHost Boot(Assembly app, string resourcesDirectory)
        {
            var host = Instance;
            if (host.Application != null)
                return host._app == app ? host : throw new InvalidOperationException("Another app is already running in this process.");
            host._app = app;
            var data = Environment.GetEnvironmentVariable("QUATERIO_DATA");
            if (data != null)
            {
                // The app's own folders lie in the data folder: .NET takes the personal folder as
                // $HOME/Documents (when it exists) and the music folder as $HOME/Music.
                Environment.SetEnvironmentVariable("HOME", data);
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(data, ".config"));
                Directory.CreateDirectory(Path.Combine(data, "Documents"));
            }
            host.Resources = new ResourceTable(app, resourcesDirectory);
            host.AppResources = new Resources(host.Resources);
            host.Inflater = new LayoutInflation(host.Resources);
            host.ReadManifest(Path.Combine(resourcesDirectory, "AndroidManifest.xml"));
            var types = app.GetTypes();
            host.LauncherType = types.FirstOrDefault(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
            var appType = types.FirstOrDefault(t => t.GetCustomAttribute<ApplicationAttribute>() != null && typeof(Application).IsAssignableFrom(t))
                ?? typeof(Application);
            host.AppLabel ??= host.Resources.Resolve(appType.GetCustomAttribute<ApplicationAttribute>()?.Label) ?? app.GetName().Name;
            host.Do(() =>
            {
                var ctor = appType.GetConstructor(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null,
                    new[] { typeof(IntPtr), typeof(JniHandleOwnership) }, null);
                var application = (Application)(ctor != null
                    ? ctor.Invoke(new object[] { IntPtr.Zero, JniHandleOwnership.DoNotTransfer })
                    : Activator.CreateInstance(appType, true));
                Application.Context = application;
                host.Application = application;
                application.OnCreate();
                if (host.LauncherType == null)
                    throw new InvalidOperationException("The app has no activity marked [Activity(MainLauncher = true)].");
                application.StartActivity(new Intent(application, host.LauncherType).SetAction(Intent.ActionMain));
            });
            return host;
        }

        private void ReadManifest(string path)
        {
            if (!File.Exists(path))
                return;
            var manifest = XElement.Load(path);
            PackageName = (string)manifest.Attribute("package") ?? PackageName;
            VersionName = (string)manifest.Attribute(LayoutInflation.AndroidNs + "versionName") ?? VersionName;
            AppLabel = Resources.Resolve((string)manifest.Element("application")?.Attribute(LayoutInflation.AndroidNs + "label"));
        }

        internal string LabelOf(Type activity) => Resources.Resolve(activity.GetCustomAttribute<ActivityAttribute>()?.Label) ?? AppLabel;

        // ---- the main queue -------------------------------------------------------------------------

        internal void Post(Action action)
        {
            _queue.Enqueue(action);
            _posted.Set();
        }

        internal bool OnMainThread => Thread.CurrentThread == _mainThread;

        /// <summary>Runs at once on the main thread, or queues the work from another thread.</summary>
        internal void RunOnMain(Action action)
        {
            if (OnMainThread)
                action();
            else
                Post(action);
        }

        /// <summary>
        /// Runs the queued work (and what it queues) until nothing is left, no web request is open and the
        /// thread pool has no work waiting (an answer's continuation may queue there before it comes back).
        /// </summary>
        public void Settle()
        {
            Pump(null, SettleTimeoutMilliseconds);
        }

        /// <summary>Runs the main queue until the condition holds; false when the time ran out first.</summary>
        public bool WaitFor(Func<bool> condition, int timeoutMilliseconds = 15000)
        {
            return Pump(condition, timeoutMilliseconds);
        }

        /// <summary>
        /// The main queue runs only while a caller pumps it through Settle, WaitFor or Do, on
        /// whichever thread calls them, and that thread then counts as the main thread; on Android
        /// the UI thread's looper runs all the time on its own thread.
        /// </summary>
        private bool Pump(Func<bool> condition, int timeoutMilliseconds)
        {
            var previous = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(_context);
            _mainThread = Thread.CurrentThread;
            try
            {
                var watch = Stopwatch.StartNew();
                var lastWork = 0L;
                while (true)
                {
                    while (_queue.TryDequeue(out var work))
                    {
                        Execute(work);
                        lastWork = watch.ElapsedMilliseconds;
                    }
                    if (HttpWatch.Open > 0 || ThreadPool.PendingWorkItemCount > 0)
                        lastWork = watch.ElapsedMilliseconds;
                    if (condition != null ? condition() : watch.ElapsedMilliseconds - lastWork >= QuietMilliseconds)
                        return true;
                    if (watch.ElapsedMilliseconds >= timeoutMilliseconds)
                        return false;
                    _posted.WaitOne(5);
                }
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(previous);
            }
        }

        private void Execute(Action work)
        {
            var previous = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(_context);
            try
            {
                work();
            }
            catch (Exception e)
            {
                // An exception that escapes queued work is recorded in Errors and logged as an
                // "error" line, and the queue keeps running; on Android an uncaught exception on
                // the main thread ends the process.
                while (e is TargetInvocationException && e.InnerException != null)
                    e = e.InnerException;
                if (e is ProcessKilledException)
                    return;
                _errors.Add(e);
                Report("error", e.GetType().Name + ": " + e.Message);
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(previous);
            }
        }

        /// <summary>Runs one step on the main thread and settles; the app's first new exception is thrown.</summary>
        internal void Do(Action action)
        {
            var errors = _errors.Count;
            CommandStart = _log.Count;
            _mainThread = Thread.CurrentThread;
            Execute(action);
            Settle();
            if (_errors.Count > errors)
                throw new InvalidOperationException("The app failed: " + _errors[errors].Message, _errors[errors]);
        }

        internal int CommandStart { get; private set; }

        internal void Report(string kind, string text)
        {
            lock (_log)
                _log.Add(kind + ": " + text);
        }

        internal void Kill()
        {
            Killed = true;
            Report("process", "killed");
            _stack.Clear();
            _dialogs.Clear();
            throw new ProcessKilledException();
        }

        private sealed class ProcessKilledException : Exception
        {
        }

        private sealed class MainContext : SynchronizationContext
        {
            private readonly AndroidHost _host;

            public MainContext(AndroidHost host)
            {
                _host = host;
            }

            public override void Post(SendOrPostCallback d, object state) => _host.Post(() => d(state));

            public override void Send(SendOrPostCallback d, object state)
            {
                if (_host.OnMainThread)
                {
                    d(state);
                    return;
                }
                using (var done = new ManualResetEventSlim())
                {
                    _host.Post(() =>
                    {
                        try
                        {
                            d(state);
                        }
                        finally
                        {
                            done.Set();
                        }
                    });
                    done.Wait();
                }
            }

            public override SynchronizationContext CreateCopy() => this;
        }

        /// <summary>Counts the web requests in flight (HttpClient reports them), so a step waits for its answers.</summary>
        private sealed class HttpWatch : IObserver<DiagnosticListener>, IObserver<KeyValuePair<string, object>>
        {
            private static int _open;
            private static bool _started;

            public static int Open => Volatile.Read(ref _open);

            public static void Start()
            {
                if (_started)
                    return;
                _started = true;
                DiagnosticListener.AllListeners.Subscribe(new HttpWatch());
            }

            public void OnNext(DiagnosticListener listener)
            {
                if (listener.Name == "HttpHandlerDiagnosticListener")
                    listener.Subscribe(this, (name, a, b) => true);
            }

            public void OnNext(KeyValuePair<string, object> value)
            {
                if (value.Key == "System.Net.Http.HttpRequestOut.Start")
                    Interlocked.Increment(ref _open);
                else if (value.Key == "System.Net.Http.HttpRequestOut.Stop")
                    Interlocked.Decrement(ref _open);
            }

            public void OnCompleted()
            {
            }

            public void OnError(Exception error)
            {
            }
        }

        // ---- activities ------------------------------------------------------------------------------

        /// <summary>
        /// Starts the activity the intent names (its class, component, or an intent filter of the app);
        /// other intents go to the outside and are logged (a link, a mail, ...); speech input waits for `say`.
        /// </summary>
        internal void StartActivity(Context from, Intent intent, int requestCode)
        {
            var caller = from as Activity;
            var type = ResolveActivity(intent);
            if (type != null)
            {
                Post(() => Launch(type, intent, caller, requestCode));
                return;
            }
            // An intent that no activity of the app resolves is never handed to another app: a
            // view or send intent is only logged, where Android would open another app or throw
            // ActivityNotFoundException when none can handle it.
            switch (intent.Action)
            {
                case RecognizerIntent.ActionRecognizeSpeech:
                    Post(() =>
                    {
                        if (caller?.Resumed == true)
                            caller.PerformPause();
                        _speech = (caller, requestCode);
                        Report("speech", "listening: " + intent.GetStringExtra(RecognizerIntent.ExtraPrompt) + " (answer with: say TEXT)");
                    });
                    break;
                case Intent.ActionView:
                    Report("open", intent.Data?.ToString());
                    break;
                case Intent.ActionSend:
                case Intent.ActionSendto:
                    Report("mail", "to " + string.Join(", ", intent.GetStringArrayExtra(Intent.ExtraEmail) ?? new string[0])
                        + " | " + intent.GetStringExtra(Intent.ExtraSubject) + " | " + intent.GetStringExtra(Intent.ExtraText));
                    break;
                default:
                    if (intent.TargetType != null || intent.Component != null)
                        throw new ActivityNotFoundException("No activity " + (intent.TargetType?.FullName ?? intent.Component.ClassName) + " in the app");
                    Report("intent", intent.Action + " " + intent.Data);
                    break;
            }
        }

        private Type ResolveActivity(Intent intent)
        {
            if (intent.TargetType != null)
                return typeof(Activity).IsAssignableFrom(intent.TargetType) ? intent.TargetType : null;
            var activities = _app?.GetTypes().Where(t => typeof(Activity).IsAssignableFrom(t) && !t.IsAbstract) ?? Enumerable.Empty<Type>();
            if (intent.Component != null)
                return activities.FirstOrDefault(t => t.FullName == intent.Component.ClassName
                    || string.Equals(t.GetCustomAttribute<ActivityAttribute>()?.Name, intent.Component.ClassName, StringComparison.OrdinalIgnoreCase));
            // Implicit resolution matches only the filter's actions and data scheme; categories,
            // MIME types and hosts are ignored, while Android also requires every category of the
            // intent, including the default category it adds for an activity start.
            return activities.FirstOrDefault(t => t.GetCustomAttributes<IntentFilterAttribute>().Any(f =>
                f.Actions.Contains(intent.Action) && (f.DataScheme == null ? intent.Data == null : f.DataScheme == intent.Scheme)));
        }

        private void Launch(Type type, Intent intent, Activity caller, int requestCode)
        {
            var top = CurrentActivity;
            var flags = intent.Flags;
            // Only the single-top launch mode is honoured; singleTask and singleInstance
            // activities start as new instances here, whereas Android would reuse an existing
            // instance of such an activity.
            var singleTop = type.GetCustomAttribute<ActivityAttribute>()?.LaunchMode == Android.Content.PM.LaunchMode.SingleTop
                || (flags & ActivityFlags.SingleTop) != 0;
            var existing = _stack.LastOrDefault(a => a.GetType() == type && !a.IsFinishing);
            if (existing != null && (flags & ActivityFlags.ClearTop) != 0)
            {
                foreach (var above in _stack.Skip(_stack.IndexOf(existing) + 1).Reverse().ToList())
                    Destroy(above);
                if (singleTop)
                {
                    BringToFront(existing, intent);
                    return;
                }
                Destroy(existing);
                top = CurrentActivity;
            }
            else if (existing != null && (flags & ActivityFlags.ReorderToFront) != 0 || singleTop && top != null && top == existing)
            {
                BringToFront(existing, intent);
                return;
            }

            if (top?.Resumed == true)
                top.PerformPause();
            var activity = (Activity)Activator.CreateInstance(type, true);
            activity.Intent = intent;
            if (requestCode >= 0)
            {
                activity.ResultTo = caller;
                activity.RequestCode = requestCode;
            }
            _stack.Add(activity);
            activity.PerformCreate();
            if (activity.IsFinishing)
            {
                CompleteFinish(activity);
                return;
            }
            activity.PerformStart();
            activity.PerformResume();
            Post(() => CreateOptionsMenu(activity));
            if (top != null && _stack.Contains(top) && top.Started)
            {
                if (top.GetType().GetCustomAttribute<ActivityAttribute>()?.NoHistory == true || (top.Intent?.Flags & ActivityFlags.NoHistory) != 0)
                    Destroy(top);
                else
                    top.PerformStop();
            }
        }

        private void BringToFront(Activity activity, Intent intent)
        {
            var top = CurrentActivity;
            if (top?.Resumed == true)
                top.PerformPause();
            _stack.Remove(activity);
            _stack.Add(activity);
            activity.PerformNewIntent(intent);
            if (!activity.Started)
            {
                activity.PerformRestart();
                activity.PerformStart();
            }
            activity.PerformResume();
            if (top != null && top != activity && top.Started)
                top.PerformStop();
        }

        internal void Finish(Activity activity)
        {
            activity.IsFinishing = true;
            Post(() => CompleteFinish(activity));
        }

        /// <summary>Pauses the finishing activity, resumes the one below (with the result it asked for), then stops and destroys.</summary>
        private void CompleteFinish(Activity activity)
        {
            if (!_stack.Contains(activity))
                return;
            var wasTop = activity == CurrentActivity;
            if (activity.Resumed)
                activity.PerformPause();
            _stack.Remove(activity);
            var caller = activity.ResultTo;
            if (caller != null && activity.RequestCode >= 0 && _stack.Contains(caller))
                caller.PerformActivityResult(activity.RequestCode, activity.ResultCode, activity.ResultData);
            var below = CurrentActivity;
            if (wasTop && below != null && !below.Resumed)
            {
                if (!below.Started)
                {
                    below.PerformRestart();
                    below.PerformStart();
                }
                below.PerformResume();
            }
            if (activity.Started)
                activity.PerformStop();
            DestroyNow(activity);
        }

        private void Destroy(Activity activity)
        {
            if (activity.Resumed)
                activity.PerformPause();
            if (activity.Started)
                activity.PerformStop();
            _stack.Remove(activity);
            DestroyNow(activity);
        }

        private void DestroyNow(Activity activity)
        {
            activity.IsFinishing = true;
            _dialogs.RemoveAll(d => d.Context == activity);
            activity.PerformDestroy();
            if (_stack.Count == 0)
                Report("app", "no activity is left");
        }

        internal void CreateOptionsMenu(Activity activity)
        {
            if (activity.IsDestroyed)
                return;
            var menu = activity.MenuForOptions;
            menu.Clear();
            if (activity.OnCreateOptionsMenu(menu))
                activity.OnPrepareOptionsMenu(menu);
        }

        private void DeliverSpeech(Result result, Intent data)
        {
            var (caller, requestCode) = _speech.Value;
            _speech = null;
            if (caller == null || !_stack.Contains(caller))
                return;
            caller.PerformActivityResult(requestCode, result, data);
            if (caller == CurrentActivity && !caller.Resumed)
                caller.PerformResume();
        }

        // ---- dialogs, broadcasts, alarms, notifications, services ----------------------------------

        internal void ShowDialog(Dialog dialog)
        {
            _dialogs.Remove(dialog);
            _dialogs.Add(dialog);
        }

        internal void DismissDialog(Dialog dialog)
        {
            _dialogs.Remove(dialog);
        }

        internal void SendBroadcast(Context context, Intent intent)
        {
            // Only an explicit broadcast that names its receiver class reaches a receiver, a new
            // instance each time, called with the application context; an implicit broadcast is
            // dropped, while Android delivers it to the receivers whose filters match.
            var type = intent.TargetType ?? _app?.GetType(intent.Component?.ClassName ?? "");
            if (type == null || !typeof(BroadcastReceiver).IsAssignableFrom(type))
                return;
            Post(() => ((BroadcastReceiver)Activator.CreateInstance(type, true)).OnReceive(Application.Context, intent));
        }

        internal void SetAlarm(long triggerAtMillis, PendingIntent operation)
        {
            CancelAlarm(operation);
            _alarms.Add((triggerAtMillis, operation));
        }

        internal void CancelAlarm(PendingIntent operation)
        {
            _alarms.RemoveAll(a => a.Operation.Equals(operation));
        }

        internal void Notify(int id, Notification notification)
        {
            _notifications[id] = notification;
            Report("notification", "#" + id + " " + notification.Title + ": " + notification.Text);
        }

        internal void CancelNotification(int? id)
        {
            if (id == null)
                _notifications.Clear();
            else
                _notifications.Remove(id.Value);
        }

        internal Java.Lang.Object GetSystemService(Context context, string name)
        {
            switch (name)
            {
                case Context.AlarmService:
                    return _alarmManager;
                case Context.ConnectivityService:
                    return new ConnectivityManager();
                case Context.SearchService:
                    return new SearchManager();
                case Context.LayoutInflaterService:
                    return Android.Views.LayoutInflater.From(context);
                case Context.ClipboardService:
                    return _clipboard;
                // Service names not listed above, such as the notification or vibrator service,
                // give null, where Android returns a manager for each system service name it
                // defines.
                default:
                    return null;
            }
        }
    }
}
