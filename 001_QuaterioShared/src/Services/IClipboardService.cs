namespace Quaterio.Shared.Services
{
    /// <summary>Registered by the platform; no member is called yet.</summary>
    public interface IClipboardService
    {
    }
}
