/*
 * What VimeoService resolves: the chosen stream address and thumbnail.
 */
namespace Quaterio.Shared.Model
{
    public class VideoUrls
    {
        public string DirectUrl { get; set; }
        public string ThumbnailImageUrl { get; set; }
    }
}
