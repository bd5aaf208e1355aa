/*
 * Device form factors; Unknown, listed first, is the default value.
 */
namespace Quaterio.Shared.Services
{
    public enum DeviceFormFactorType
    {
        Unknown,
        Phone,
        Tablet,
        MacLike
    }
}
