namespace Quaterio.Shared.Services
{
    /// <summary>Registered by the platform.</summary>
    public interface IClipboardService
    {
        void CopyText(string text);
    }
}
