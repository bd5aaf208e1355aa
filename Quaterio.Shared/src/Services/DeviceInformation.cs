/*
 * Plain data holder for a device's name, id, operating system and hardware details. It has no
 * logic and no defaults beyond its types' own.
 */
using System;

namespace Quaterio.Shared.Services
{
    public class DeviceInformation
    {
        public string FriendlyName { get; set; }
        public Guid Id { get; set; }
        public string OperatingSystem { get; set; }
        public string SystemManufacturer { get; set; }
        public string SystemProductName { get; set; }
        public string SystemSku { get; set; }
        public string SystemFirmwareVersion { get; set; }
        public string SystemHardwareVersion { get; set; }

    }
}
