/*
 * Pairs a display label with a video quality value for a settings list.
 */
using Quaterio.Shared.Services;

namespace Quaterio.Shared.ViewModel
{
    public class VideoQualitySetting
    {
        public string DisplayName { get; set; }

        public VideoQuality Quality { get; set; }
    }
}
