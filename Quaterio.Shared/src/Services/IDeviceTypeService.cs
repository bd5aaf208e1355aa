/*
 * Defines a Platform enum with explicit numeric values and a contract for reporting device
 * details, emulator status, platform and form factor.
 */
namespace Quaterio.Shared.Services
{
    public enum Platform
    {
        Windows = 0,
        Android = 1,
        iOS = 2
    }

    public interface IDeviceTypeService
    {
        DeviceInformation DeviceInfo { get; }
        bool IsRunningOnEmulator { get; }
        Platform DevicePlatform { get; }
        DeviceFormFactorType GetDeviceFormFactorType();
        string GetDeviceType();
    }
}
