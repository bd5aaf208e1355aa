/*
 * Contract with two checks that tell a first install from an install that came from an update.
 */
namespace Quaterio.Shared.Services
{
    public interface IInstallService
    {
        bool IsFirstInstall();
        bool IsInstallFromUpdate();
    }
}
