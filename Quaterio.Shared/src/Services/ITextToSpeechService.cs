/*
 * Single async method taking text and a media player typed as object.
 */
using System.Threading.Tasks;

namespace Quaterio.Shared.Services
{
    public interface ITextToSpeechService
    {
        Task ReadText(string text, object mediaPlayer);
    }
}
