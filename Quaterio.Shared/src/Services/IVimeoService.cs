/*
 * Takes a Vimeo URI string and returns either VideoUrls asynchronously or an embeddable URI string
 * synchronously.
 */
using System.Threading.Tasks;
using Quaterio.Shared.Model;

namespace Quaterio.Shared.Services
{
    public interface IVimeoService
    {
        Task<VideoUrls> GetDirectUri(string vimeoUri);

        string GetEmbeddableVideoUri(string vimeoUri);
    }
}
