namespace Quaterio.Shared.Navigation
{
    /// <summary>Parts of the app's own links, e.g. "quaterio://app/Main/?p=reminder".</summary>
    public static class DeepLinkParameters
    {
        public static readonly string Base = "quaterio://app";
        public static readonly string Reminder = "reminder";
    }
}
