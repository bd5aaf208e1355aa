using System;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using Quaterio.Shared.Model;
using Quaterio.Shared.Services;
using Quaterio.Shared.Tools;

namespace Quaterio.Droid.Services
{
    /// <summary>
    /// Reads a video's player config for its progressive streams and picks the one the video
    /// quality setting asks for; the embeddable address is the video's player page.
    /// </summary>
    public class VimeoService : IVimeoService
    {
        private static readonly HttpClient client = new HttpClient();

        private static string PlayerUrl => ServerAddress.Get("https://player.vimeo.com/video/", "vimeo");

        private readonly ISettingsService _settings;

        public VimeoService(ISettingsService settings)
        {
            _settings = settings;
        }

        // https://vimeo.com/12345 and player addresses both end in the video id.
        private static string VideoId(string vimeoUri) => vimeoUri.TrimEnd('/').Split('/').Last();

        public async Task<VideoUrls> GetDirectUri(string vimeoUri)
        {
            var config = JObject.Parse(await client.GetStringAsync($"{PlayerUrl}{VideoId(vimeoUri)}/config"));
            // Smallest first, so Low takes the first stream, Medium the middle one and High the last.
            var streams = config["request"]["files"]["progressive"].OrderBy(x => (int)x["width"]).ToList();
            var quality = (int)await _settings.GetVideoQuality();
            return new VideoUrls
            {
                DirectUrl = (string)streams[quality * (streams.Count - 1) / 2]["url"],
                ThumbnailImageUrl = (string)config["video"]["thumbs"]["base"]
            };
        }

        public string GetEmbeddableVideoUri(string vimeoUri)
        {
            return PlayerUrl + VideoId(vimeoUri);
        }
    }
}
