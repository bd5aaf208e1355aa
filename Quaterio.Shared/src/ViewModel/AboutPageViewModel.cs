/*
 * Builds the about page's display state and its actions. Navigation to the page runs
 * OnNavigatedTo, which awaits the pro-licence check, then formats the app version for the current
 * platform and reads whether a privacy policy exists. The commands are created lazily and wrap
 * methods that pass work to the system service: store pages, a contact mail and web links.
 * ShowPurchase instead logs an analytics event and navigates to the purchase page. All services
 * arrive through the constructor and are held in read-only fields.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Quaterio.Shared.Mvvm;
using Quaterio.Shared.Navigation;
using Quaterio.Shared.Services;
using GalaSoft.MvvmLight.Command;

namespace Quaterio.Shared.ViewModel
{
    /// <summary>
    /// View model for the about page: shows the version string and pro-licence state, and launches
    /// store, feedback, blog and social links.
    /// </summary>
    public class AboutPageViewModel :VMBase
    {
        /// <summary>
        /// Injected services; the constructor assigns them once and they are never replaced
        /// afterwards.
        /// </summary>
        private readonly IDeviceTypeService _deviceTypeService;
        private readonly IVersionService _versionService;
        private readonly ISystemService _systemService;
        private readonly INavigationServiceEx _navigationService;
        private readonly IPurchaseService _purchaseService;
        private readonly IPrivacyPolicyService _privacyPolicyService;
        private readonly IGAnalyticsService _gAnalyticsService;
        private ICommand _OpenBlogCommand;
        private ICommand _ShowPurchaseCommand;
        private ICommand _SendFeedbackCommand;
        private ICommand _RateAndReviewCommand;
        private ICommand _MyOtherAppsCommand;
        private ICommand _LikePageCommand;
        /// <summary>
        /// Backing fields for the three bindable properties below, each written through Set.
        /// </summary>
        private bool _IsProLicense;
        private string _Version;
        private bool _ShowPrivacyPolicy;

        public bool IsProLicense
        {
            get { return _IsProLicense; }
            set { Set(ref _IsProLicense, value); }
        }

        public string Version
        {
            get { return _Version; }
            set { Set(ref _Version, value); }
        }

        public bool ShowPrivacyPolicy
        {
            get { return _ShowPrivacyPolicy; }
            set { Set(ref _ShowPrivacyPolicy, value); }
        }


        #region Commands

        /// <summary>
        /// Each command is created on first access and cached, so bindings always get the same
        /// instance.
        /// </summary>
        public ICommand OpenBlogCommand => _OpenBlogCommand ?? (_OpenBlogCommand = new RelayCommand(async () => await OpenBlog()));

        /// <summary>
        /// ShowPurchase is synchronous, so it is passed to RelayCommand directly rather than
        /// wrapped in an async lambda.
        /// </summary>
        public ICommand ShowPurchaseCommand => _ShowPurchaseCommand ?? (_ShowPurchaseCommand = new RelayCommand(ShowPurchase));

        /// <summary>
        /// The lambda awaits SendFeedback, so the mail is built and sent within one command
        /// invocation.
        /// </summary>
        public ICommand SendFeedbackCommand => _SendFeedbackCommand ?? (_SendFeedbackCommand = new RelayCommand(async () => await SendFeedback()));

        public ICommand RateAndReviewCommand => _RateAndReviewCommand ?? (_RateAndReviewCommand = new RelayCommand(async () => await RateAndReview()));

        public ICommand MyOtherAppsCommand => _MyOtherAppsCommand ?? (_MyOtherAppsCommand = new RelayCommand(async () => await MyOtherApps()));

        public ICommand LikePageCommand => _LikePageCommand ?? (_LikePageCommand = new RelayCommand(async () => await LikePage()));

        #endregion

        /// <summary>
        /// PageName is set to the about page before the services are stored; no service argument is
        /// checked for null.
        /// </summary>
        public AboutPageViewModel(IDeviceTypeService deviceTypeService, IVersionService versionService, ISystemService systemService, INavigationServiceEx navigationService, IPurchaseService purchaseService, IPrivacyPolicyService privacyPolicyService, IGAnalyticsService gAnalyticsService)
        {
            PageName = Pages.About;
            _deviceTypeService = deviceTypeService;
            _versionService = versionService;
            _systemService = systemService;
            _navigationService = navigationService;
            _purchaseService = purchaseService;
            _privacyPolicyService = privacyPolicyService;
            _gAnalyticsService = gAnalyticsService;
        }

        public override async Task OnNavigatedTo(object parameter, NavigationModeShared mode)
        {
            // The licence check runs first because the version text below appends " Pro" from
            // IsProLicense.
            await CheckProVersion();

            // The version is read on every navigation to the page, so the text is rebuilt each
            // time it is shown.
            var version = _versionService.GetAppVersion();
            // The full version on any platform other than iOS and Android.
            string visibleVersion = version.ToString();
            if (_deviceTypeService.DevicePlatform == Platform.iOS)
            {
                visibleVersion = version.ToString(3);
            }
            if (_deviceTypeService.DevicePlatform == Platform.Android)
            {
                visibleVersion = version.ToString(2);
            }

            Version = "Quaterio v" + visibleVersion + (IsProLicense ? " Pro" : string.Empty);
            ShowPrivacyPolicy = _privacyPolicyService.HasPrivacyPolicy;
        }

        public async Task MyOtherApps()
        {
            await _systemService.LaunchKnown(SystemActivity.StoreOtherApps);
        }

        public async Task RateAndReview()
        {
            await _systemService.LaunchKnown(SystemActivity.StoreReviewApp);
        }

        public async Task SendFeedback()
        {
            // The contact message parameters come from the same system service that sends them, so
            // the mail content is decided there, not here.
            var messageParams = _systemService.GetContactMailMessage();
            await _systemService.SendMail(messageParams);
        }

        /// <summary>
        /// Logs the about page as the place the purchase page was opened from, then navigates there
        /// with no parameter.
        /// </summary>
        public void ShowPurchase()
        {
            // The event carries an empty label and a value of 0; only the source of the purchase
            // page visit is recorded.
            _gAnalyticsService.SendEvent(Analytics.Events.PurchaseOpenedFrom, Analytics.Actions.PurchaseOpenedFrom.About, "", 0);
            // Null is passed as the navigation parameter, so the purchase page gets nothing from
            // this page.
            _navigationService.Navigate(Pages.Purchase, null);
        }

        public async Task OpenBlog()
        {
            // OpenBlog and LikePage each launch a fixed web address through the system service,
            // passing true as the second argument.
            await _systemService.Launch("http://blog.author.example",true);
        }

        public async Task LikePage()
        {
            await _systemService.Launch("http://www.facebook.com/ExampleLearningPage", true);
        }

        /// <summary>
        /// DownloadForWindows and DownloadForAndroid have no command on this view model.
        /// </summary>
        public async Task DownloadForWindows()
        {
            // Like OpenBlog, these pass a fixed store address and true to Launch.
            await _systemService.Launch("https://www.microsoft.com/store/apps/STORE_APP_ID",true);
        }

        public async Task DownloadForAndroid()
        {
            await _systemService.Launch("https://play.google.com/store/apps/details?id=ANDROID_PACKAGE_ID", true);
        }

        /// <summary>
        /// Stores the result of the store check for the upgrade-to-pro product key in IsProLicense.
        /// </summary>
        private async Task CheckProVersion()
        {
            // The product key comes from the purchase service itself, and the awaited result is
            // assigned before OnNavigatedTo builds the version text.
            IsProLicense = await _purchaseService.CheckProduct(_purchaseService.UpgradeToProProductKey);
        }
    }
}
