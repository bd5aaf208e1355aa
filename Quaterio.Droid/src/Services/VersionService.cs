/*
 * Reports the app version, parsed from the package's version name and cached after the first read,
 * and the Android release string.
 */
using System;
using System.Linq;
using Android.App;
using Android.Content.PM;
using Android.OS;

namespace Quaterio.Droid.Services
{
    public class VersionService : Shared.Services.IVersionService
    {
        Version appVersion;

        public Version GetAppVersion()
        {
            if (appVersion != null)
            {
                return appVersion;
            }

            var versionName = Application.Context.PackageManager.GetPackageInfo(Application.Context.PackageName, 0).VersionName;
            // Only the first two dot-separated numbers are kept, so a version name of "1.23.4"
            // becomes Version(1, 23); every part must parse as an unsigned 16-bit number.
            var versionNumbers = versionName.Split('.').Select(x => UInt16.Parse(x)).ToArray();
            appVersion = new Version(versionNumbers[0], versionNumbers[1]);
            return appVersion;
        }

        public string GetOSVersion()
        {
            return Build.VERSION.Release;
        }
    }
}
