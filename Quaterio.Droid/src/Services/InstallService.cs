using Android.App;
using Quaterio.Shared.Services;

namespace Quaterio.Droid.Services
{
    /// <summary>
    /// A package never updated since it was installed is a first install.
    /// </summary>
    public class InstallService : IInstallService
    {
        public bool IsFirstInstall()
        {
            var info = Application.Context.PackageManager.GetPackageInfo(Application.Context.PackageName, 0);
            return info.FirstInstallTime == info.LastUpdateTime;
        }

        public bool IsInstallFromUpdate()
        {
            return !IsFirstInstall();
        }
    }
}
