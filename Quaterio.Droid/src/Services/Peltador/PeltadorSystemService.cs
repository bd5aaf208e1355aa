/*
 * Implements the system service for the Peltador store build by wrapping a standard SystemService
 * built from the link-visit service. Accent color, arbitrary launches and mail pass straight
 * through to the wrapped service. Store-related launches go to the Peltador store link, and the
 * contact mail is built here with device and app details.
 */
using System;
using System.Drawing;
using System.Threading.Tasks;
using Quaterio.Shared.Model;
using Quaterio.Shared.Services;
using static Quaterio.Shared.Services.Analytics;

namespace Quaterio.Droid.Services.Peltador
{
    public class PeltadorSystemService : ISystemService
	{
        private readonly SystemService _originalSystemService;
        private readonly IDeviceTypeService _deviceTypeService;
        private readonly IVersionService _versionService;

        public string GetStore() { return Actions.Store.Peltador; }

        public PeltadorSystemService(
            IDeviceTypeService deviceTypeService, 
            IVersionService versionService,
            IExternalLinkVisitService externalLinkVisitService)
        {
            // The wrapped instance is created here rather than injected, and it receives only the
            // link-visit service.
            _originalSystemService = new SystemService(externalLinkVisitService);
            _deviceTypeService = deviceTypeService;
            _versionService = versionService;
        }

        public Color GetSystemAccentColor()
        {
            return _originalSystemService.GetSystemAccentColor();
        }

        public Task Launch(string uri, bool getUserApprovalForVisitingExternalLink = true)
        {
            return _originalSystemService.Launch(uri, getUserApprovalForVisitingExternalLink);
        }

        /// <summary>
        /// Store page and review requests start the store launch without awaiting it; other
        /// activities do nothing, and an already completed task is returned in every case.
        /// </summary>
        public Task LaunchKnown(SystemActivity activity)
        {
            string uri = null;
            switch (activity)
            {
                // The store page and reviewing the app both open the store page, without asking
                // the user for approval first.
                case SystemActivity.StorePage:
                    OpenPeltadorStore();
                    break;
                case SystemActivity.StoreReviewApp:
                    OpenPeltadorStore();
                    break;
                default:
                    break;
            }
            if (uri != null)
            {
                Launch(uri, false);
            }

            return Task.CompletedTask;
        }

        private Task OpenPeltadorStore()
        {
            // False skips the approval prompt that Launch asks for by default.
            return _originalSystemService.Launch("mma://app?id=YOUR_STORE_APP_ID", false);
        }

        public async Task SendMail(MailMessage message)
        {
            await _originalSystemService.SendMail(message);
        }

        public MailMessage GetContactMailMessage()
        {
            var manufacturer = _deviceTypeService.DeviceInfo.SystemManufacturer;
            var model = _deviceTypeService.DeviceInfo.SystemProductName;
            var sdk = (int)Android.OS.Build.VERSION.SdkInt;
            var appVersion = _versionService.GetAppVersion();

            // Each detail sits on its own line, followed by a blank line; for example, "SDK: " is
            // followed by the integer API level from Build.VERSION.SdkInt.
            var contactInformation = $"device: {manufacturer}\nmodel: {model}\nSDK: {sdk}\nAPPVER: {appVersion}\n\n";

            return new MailMessage
            {
                RecipientName = "Quaterio English Learning App Support",
                RecipientAddress = "support@learning-app.example",
                Subject = "App Support",
                Body = contactInformation
            };
        }
    }
}
