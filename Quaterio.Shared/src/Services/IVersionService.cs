/*
 * Reports the app version as a System.Version and the OS version as a string.
 */
using System;

namespace Quaterio.Shared.Services
{
    public interface IVersionService
    {
        Version GetAppVersion();
        string GetOSVersion();
    }
}
