/*
 * Sets up the Android process for the app. On creation it registers itself for activity lifecycle
 * callbacks and hooks an unhandled-exception logger. It then fills the SimpleIoc and Codon
 * containers with services, view models and binding converters, and initializes some of those
 * services. The activity callbacks keep CurrentActivity pointing at the latest created, started or
 * resumed activity. For BaseActivity screens they also mirror the navigation service's back stack,
 * pushing on create and removing on destroy, and point the ad service at the screen on top.
 * RegisterServices must run before InitializeServices, which resolves what it registered;
 * InitializeServicesAsync is a separate, run-once language setup.
 */
using System;
using System.Linq;
using Android.App;
using Android.OS;
using Codon;
using Codon.UI.Data;
using Quaterio.Droid.Converters;
using Quaterio.Droid.Navigation;
using Quaterio.Droid.Services;
using Quaterio.Droid.Tools;
using Quaterio.Shared.Navigation;
using Quaterio.Shared.Services;
using Quaterio.Shared.Strings;
using Quaterio.Shared.ViewModel;
using GalaSoft.MvvmLight.Ioc;
using Plugin.CurrentActivity;
using Plugin.InAppBilling;
using Android.Graphics;
using Xamarin.Essentials;
using Color = Android.Graphics.Color;
using Android.Widget;
using System.Threading.Tasks;
using ZhangHai.Android.MaterialProgressBar;
using Android.Net;
using Com.Ixbetia.Drm;
using JP.CO.C2inc.C2apppass;
using Android.Content;
using AndroidX.Core.Content;
using Android.Text;
using Android.Text.Method;
using System.Drawing;
using Android.Content.Res;
using Android.Graphics.Drawables;
using Android.Media.Session;
using Android.Views;
using Splat;
using Akavache.Sqlite3;
using Akavache;

namespace Quaterio.Droid
{
    /// <summary>
    /// Manifest-level settings for the application element: not debuggable, backups allowed,
    /// network rules taken from the network_security_config XML resource, and cleartext traffic
    /// permitted.
    /// </summary>
    [Application(
        Debuggable = false,
        AllowBackup = true,
        NetworkSecurityConfig = "@xml/network_security_config",
        UsesCleartextTraffic = true)]
    public class AndroidApp : global::Android.App.Application, Application.IActivityLifecycleCallbacks
    {
        /// <summary>
        /// The activity from the most recent create, start or resume callback. Pause, stop and
        /// destroy never clear it, so it can still refer to an activity that is gone.
        /// UpdateCanGoBack reads it.
        /// </summary>
        public Activity CurrentActivity { get; private set; }
        /// <summary>
        /// Set in the constructor, so it is available as soon as Android builds the application
        /// object, before OnCreate runs.
        /// </summary>
        public static AndroidApp Instance { get; private set; }

        /// <summary>
        /// Kept as the concrete AdService so its Context can be assigned. It is null until
        /// InitializeServices resolves it, and SetAdServiceContext does nothing while it is null.
        /// </summary>
        private AdService _adService;
        /// <summary>
        /// Guards InitializeServicesAsync so the language setup runs once per process. It is set
        /// only after the awaited language lookup finishes.
        /// </summary>
        private bool _servicesInitialized;

        /// <summary>
        /// Constructor the Android runtime uses to wrap the Java-side application object; handle
        /// and transfer pass straight to the base class.
        /// </summary>
        public AndroidApp(IntPtr handle, Android.Runtime.JniHandleOwnership transfer) : base(handle, transfer)
        {
            Instance = this;
        }

        public override void OnCreate()
        {
            base.OnCreate();

            // Registered before anything else, so every activity created afterwards goes through
            // this class's callbacks.
            RegisterActivityLifecycleCallbacks(this);

            AppDomain.CurrentDomain.UnhandledException += HandleUnhandledException;
            // Gives the CurrentActivity plugin this application so code that uses the plugin can
            // find the foreground activity.
            CrossCurrentActivity.Current.Init(this);

            // Registration has to come first, because InitializeServices resolves its services
            // from the containers filled here.
            RegisterServices();
            InitializeServices();
        }

        public override void OnTerminate()
        {
            base.OnTerminate();
            UnregisterActivityLifecycleCallbacks(this);
        }

        public void OnActivityCreated(Activity activity, Bundle savedInstanceState)
        {
            // Only BaseActivity screens join the back stack and can become the ad context; any
            // other activity only becomes CurrentActivity.
            if (activity is BaseActivity)
            {
                // The cast to NavigationServiceEx exposes BackStack and relies on RegisterServices
                // mapping INavigationServiceEx to that class.
                var nav = SimpleIoc.Default.GetInstance<INavigationServiceEx>() as NavigationServiceEx;
                // The newest screen goes on top: after A and then B are created, Peek returns B.
                nav.BackStack.Push(activity);

                SetAdServiceContext(activity);
            }

            SetCurrentActivity(activity);
        }

        public void OnActivityDestroyed(Activity activity)
        {
            if (activity is BaseActivity)
            {
                var nav = SimpleIoc.Default.GetInstance<INavigationServiceEx>() as NavigationServiceEx;
                var stack = nav.BackStack;

                // Removes the destroyed activity wherever it stands, so a screen that closes
                // before newer ones leaves them on the stack. A destroy with no matching push
                // (one already removed) leaves the stack as it is.
                if (stack.Contains(activity))
                {
                    // A Stack enumerates from top to bottom, so reversing gives bottom to top and
                    // pushing back restores the order. Example: top-first C, B, A with B destroyed
                    // gives C, A; reversed that is A, C; pushing A and then C leaves C on top. The
                    // != test compares references, so every entry for that activity is dropped.
                    var others = stack.Where(x => x != activity).Reverse().ToList();
                    stack.Clear();
                    others.ForEach(stack.Push);

                    // After the removal, the screen now on top becomes the ad context. With nothing
                    // left, the ad service keeps pointing at the destroyed activity.
                    if (stack.Count > 0)
                    {
                        var act = stack.Peek();

                        SetAdServiceContext(act);
                    }
                }
            }

            // Runs for every destroyed activity, BaseActivity or not, and sets the back flag on
            // whichever activity is current, using the stack as it now stands.
            UpdateCanGoBack();
        }

        /// <summary>
        /// Required by IActivityLifecycleCallbacks; pausing changes no state here, and neither do
        /// saving state or stopping.
        /// </summary>
        public void OnActivityPaused(Activity activity)
        {
            return;
        }

        /// <summary>
        /// Both resume and start make the activity current, so returning from the background or
        /// from a newer screen updates CurrentActivity.
        /// </summary>
        public void OnActivityResumed(Activity activity)
        {
            SetCurrentActivity(activity);
        }

        public void OnActivitySaveInstanceState(Activity activity, Bundle outState)
        {
            return;
        }

        public void OnActivityStarted(Activity activity)
        {
            SetCurrentActivity(activity);
        }

        public void OnActivityStopped(Activity activity)
        {
            return;
        }

        /// <summary>
        /// Registers types only. SimpleIoc builds each instance on its first GetInstance and by
        /// default returns that same instance on later requests.
        /// </summary>
        public void RegisterServices()
        {
            SimpleIoc.Default.Register<INavigationServiceEx, NavigationServiceEx>();
            SimpleIoc.Default.Register<IPageAssociation, PageAssociation>();
            SimpleIoc.Default.Register<IInternetConnectionService, InternetConnectionService>();
            SimpleIoc.Default.Register<IGAnalyticsService, GAnalyticsService>();
            SimpleIoc.Default.Register<IPopupService, PopupService>();
            SimpleIoc.Default.Register<IInAppBillingVerifyPurchase, InAppBillingVerifyPurchaseService>();
            SimpleIoc.Default.Register<IPurchaseService, PurchaseService>();
            SimpleIoc.Default.Register<ISystemService, SystemService>();
            SimpleIoc.Default.Register<IPrivacyPolicyService, PrivacyPolicyService>();
            SimpleIoc.Default.Register<IExternalLinkVisitService, ExternalLinkVisitService>();
            SimpleIoc.Default.Register<IRatingService, RatingService>();
            SimpleIoc.Default.Register<IContentService, ContentService>();
            SimpleIoc.Default.Register<ISpeechRecognizerService, SpeechRecognizerService>();
            SimpleIoc.Default.Register<IClipboardService, ClipboardService>();
            SimpleIoc.Default.Register<IVersionService, VersionService>();
            SimpleIoc.Default.Register<IDeviceTypeService, DeviceTypeService>();
            SimpleIoc.Default.Register<ITextToSpeechService, TextToSpeechService>();
            SimpleIoc.Default.Register<IUICaller, UICaller>();
            SimpleIoc.Default.Register<IMigrationForPlatform, MigrationForAndroid>();
            SimpleIoc.Default.Register<INotificationService, NotificationService>();
            SimpleIoc.Default.Register<IReminderManager, ReminderManager>();
            SimpleIoc.Default.Register<IBitmapLoaderService, SplatBitmapLoaderService>();
            SimpleIoc.Default.Register<IInstallService, InstallService>();
            SimpleIoc.Default.Register<IAdService, AdService>();
            SimpleIoc.Default.Register<IStateService, StateService>();

            SimpleIoc.Default.Register<BindableQuaterioStrings>();
            SimpleIoc.Default.Register<IMigrationService, MigrationService>();
            SimpleIoc.Default.Register<IQuaterioApiService, QuaterioApiService>();
            SimpleIoc.Default.Register<ITranslatorService, GoogleTranslatorService>();
            SimpleIoc.Default.Register<ISettingsService, SettingsService>();
            SimpleIoc.Default.Register<IVimeoService, VimeoService>();
            SimpleIoc.Default.Register<IDialogueService, DialogueService>();

            SimpleIoc.Default.Register<MainPageViewModel>();
            SimpleIoc.Default.Register<SettingsPageViewModel>();
            SimpleIoc.Default.Register<GroupPageViewModel>();
            SimpleIoc.Default.Register<DialoguePageViewModel>();
            SimpleIoc.Default.Register<VocabularyPageViewModel>();
            SimpleIoc.Default.Register<VocabularyQuizPageViewModel>();
            SimpleIoc.Default.Register<ComprehensionQuizPageViewModel>();
            SimpleIoc.Default.Register<TranslatePageViewModel>();
            SimpleIoc.Default.Register<PurchasePageViewModel>();
            SimpleIoc.Default.Register<AboutPageViewModel>();
            SimpleIoc.Default.Register<VocabulariesPageViewModel>();
            SimpleIoc.Default.Register<GrammarsPageViewModel>();
            SimpleIoc.Default.Register<GrammarPageViewModel>();
            SimpleIoc.Default.Register<VideoPageViewModel>();
            SimpleIoc.Default.Register<VideoGroupPageViewModel>();
            SimpleIoc.Default.Register<PhrasalVerbsPageViewModel>();
            SimpleIoc.Default.Register<PhrasalVerbPageViewModel>();
            SimpleIoc.Default.Register<TextToSpeechViewModel>();
            SimpleIoc.Default.Register<SearchPageViewModel>();
            SimpleIoc.Default.Register<ReminderPageViewModel>();
            SimpleIoc.Default.Register<PlayerViewModel>();
            SimpleIoc.Default.Register<PlaylistPageViewModel>();

            // The alias registry goes into Codon's Dependency container, not SimpleIoc, and
            // InitializeServices resolves it from there.
            Dependency.Register<INamespaceAliasRegistry, NamespaceAliasRegistry>(true);
            // Resolves the static resource registry, with StaticResourceRegistry as the
            // implementation, and stores each converter under the name that bindings use to look
            // it up.
            var bindingRegistry = Dependency.Resolve<IStaticResourceRegistry, StaticResourceRegistry>(true);
            bindingRegistry["BoolToVisibilityConverter"] = new BoolToVisibilityConverter();
            bindingRegistry["BoolToCollapsedConverter"] = new BoolToCollapsedConverter();
            bindingRegistry["NegateConverter"] = new NegateConverter();
            bindingRegistry["BoolToDisabledImageAlpha"] = new BoolToDisabledImageAlpha();
            bindingRegistry["BoolToPlayPauseConverter"] = new BoolToPlayPauseConverter();
            bindingRegistry["BitmapToImageConverter"] = new BitmapToImageConverter();
            bindingRegistry["DifficultyToImageConverter"] = new DifficultyToImageConverter();
        }

        public void InitializeServices()
        {
            // not awaiting this.
            var settings = SimpleIoc.Default.GetInstance<ISettingsService>();
            // The primary colour is read from resources, wrapped as an Android Color and converted
            // with FromNative before settings receive it.
            settings.Initialize(new global::Android.Graphics.Color(ContextCompat.GetColor(this, Resource.Color.colorPrimary)).FromNative());
            // The cast assumes IGAnalyticsService maps to GAnalyticsService, as RegisterServices
            // sets up, so Initialize is called on the concrete class.
            var gAnalyticsService = (GAnalyticsService)SimpleIoc.Default.GetInstance<IGAnalyticsService>();
            gAnalyticsService.Initialize();

            var page = SimpleIoc.Default.GetInstance<IPageAssociation>();
            page.AssociatePages(Shared.Navigation.Pages.PageKeys);

            var namespaceAliasRegistry = Dependency.Resolve<INamespaceAliasRegistry>();
            // Registers the extrasPlatform alias with the two namespace names passed here.
            namespaceAliasRegistry.RegisterNamespaceAlias("extrasPlatform", "Codon.UI.Elements", "Codon.Extras.Platform");

            var notification = SimpleIoc.Default.GetInstance<INotificationService>();
            notification.Init();

            // force create and initialize when app starts.
            _adService = (AdService)SimpleIoc.Default.GetInstance<IAdService>();
        }

        /// <summary>
        /// OnCreate does not call this. A caller must wait until InitializeServices has run, since
        /// this reads ISettingsService. The first call to finish sets the language; later calls
        /// return at once.
        /// </summary>
        public async Task InitializeServicesAsync()
        {
            if (_servicesInitialized) return;

            var settings = SimpleIoc.Default.GetInstance<ISettingsService>();
            var lang = await settings.GetLanguage();

            // The string resources switch to the stored language's locale first, and
            // RefreshLanguageDisplayNames runs after that.
            StringsBase.Initialize(lang.Locale);
            settings.RefreshLanguageDisplayNames();

            _servicesInitialized = true;
        }

        private void UpdateCanGoBack()
        {
            // Only a BaseActivity has the ViewModel whose CanGoBack is set; other activities are
            // skipped.
            if (CurrentActivity is BaseActivity baseActivity)
            {
                var nav = SimpleIoc.Default.GetInstance<INavigationServiceEx>();
                baseActivity.ViewModel.CanGoBack = nav.CanGoBack();
            }
        }

        void SetCurrentActivity(Activity activity)
        {
            CurrentActivity = activity;
        }

        void SetAdServiceContext(Activity activity)
        {
            // Only a BaseActivity can become the ad context, and nothing happens before
            // InitializeServices has stored the ad service.
            if (_adService != null && activity != null
                && activity is BaseActivity baseActivity)
            {
                _adService.Context = activity as BaseActivity;
            }
        }

        protected void HandleUnhandledException(object sender, UnhandledExceptionEventArgs args)
        {
            // Writes the full exception text to the console. An AppDomain handler like this one
            // does not stop the process from terminating.
            var exception = (Exception)args.ExceptionObject;
            Console.WriteLine("-- UnhandledException caught : " + exception.ToString());
        }

        void ValidateForIxbetia(Activity activity)
        {
            // Turns on the library's debug logging before it validates the given activity.
            IxbetiaDrm.DebugLog = true;
            IxbetiaDrm.ValidateActivity(activity);
        }

        void InitC2(Activity activity)
        {
            C2Utils.Init(activity, "YOUR_C2_APP_ID", Resource.Raw.a);
        }
    }
}
