/*
 * Describes the running Android device. The manufacturer and product name are read once at
 * construction, and the phone or tablet form factor is worked out from the physical screen
 * diagonal. The form-factor call goes through the string that GetDeviceType returns, so the string
 * constants and the switch must stay in step.
 */
using Android.App;
using Quaterio.Shared.Services;
using System;

namespace Quaterio.Droid.Services
{
    public class DeviceTypeService : IDeviceTypeService
    {
        private const int TABLET_SCREEN_MINIMUM_SIZE_INCHES = 7;
        private const string DEVICE_TYPE_TABLET = "Tablet";
        private const string DEVICE_TYPE_PHONE = "Mobile";

        public DeviceInformation DeviceInfo { get; }

        /// <summary>
        /// Compares against the product name derived in GetDeviceInfo, after the manufacturer
        /// prefix is removed.
        /// </summary>
        public bool IsRunningOnEmulator => DeviceInfo.SystemProductName == "Virtual";

        public Platform DevicePlatform => Platform.Android;

        public DeviceTypeService()
        {
            this.DeviceInfo = GetDeviceInfo();
        }

        private DeviceInformation GetDeviceInfo()
        {
            var info = new DeviceInformation();

            string manufacturer = Android.OS.Build.Manufacturer;
            info.SystemManufacturer = manufacturer;

            string model = Android.OS.Build.Model;

            if (model != null)
            {
                if (model.StartsWith(manufacturer))
                {
                    // Manufacturer "Foo" and model "Foo Z1" give "Z1". Replace removes every
                    // occurrence of the manufacturer, not only the leading one.
                    info.SystemProductName = model.Replace(manufacturer, string.Empty).Trim();
                }
                else
                {
                    info.SystemProductName = model;
                }
            }

            return info;
        }

        public DeviceFormFactorType GetDeviceFormFactorType()
        {
            var deviceType = GetDeviceType();
            var formFactorType = DeviceFormFactorType.Unknown;

            switch (deviceType)
            {
                case DEVICE_TYPE_PHONE: formFactorType = DeviceFormFactorType.Phone; break;
                case DEVICE_TYPE_TABLET: formFactorType = DeviceFormFactorType.Tablet; break;
            }

            return formFactorType;
        }

        public string GetDeviceType()
        {
            var dm = Application.Context.Resources.DisplayMetrics;
            // Pixels divided by dots per inch give inches per axis. 1080 x 1920 at 420 dpi is
            // about 2.57 x 4.57 inches, a diagonal near 5.2, so a phone. 1600 x 2560 at 320 dpi
            // gives 5 x 8 inches, about 9.4, so a tablet.
            var width = dm.WidthPixels / dm.Xdpi;
            var height = dm.HeightPixels / dm.Ydpi;
            var d = Math.Sqrt(Math.Pow(width, 2) + Math.Pow(height, 2));

            // A diagonal of exactly 7 inches counts as a tablet.
            if (d >= TABLET_SCREEN_MINIMUM_SIZE_INCHES)
            {
                return DEVICE_TYPE_TABLET;
            }

            return DEVICE_TYPE_PHONE;
        }
    }
}
