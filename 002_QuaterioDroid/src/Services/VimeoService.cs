using System.Threading.Tasks;
using Quaterio.Shared.Model;
using Quaterio.Shared.Services;

namespace Quaterio.Droid.Services
{
    /// <summary>
    /// No direct stream is looked up yet, so videos go to the web player with the address as given.
    /// </summary>
    public class VimeoService : IVimeoService
    {
        public Task<VideoUrls> GetDirectUri(string vimeoUri)
        {
            return Task.FromResult<VideoUrls>(null);
        }

        public string GetEmbeddableVideoUri(string vimeoUri)
        {
            return vimeoUri;
        }
    }
}
