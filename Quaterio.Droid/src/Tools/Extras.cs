/*
 * Key names for the intent extras that carry alarm and launch data.
 */
namespace Quaterio.Droid.Tools
{
    public static class Extras
    {
        public static readonly string Title = "title";
        public static readonly string Message = "message";
        public static readonly string Launch = "launch";
        internal static readonly string Id = "id";
    }
}
