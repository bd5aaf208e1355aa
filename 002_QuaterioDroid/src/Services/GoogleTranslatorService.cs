using System.Collections.Generic;
using System.Threading.Tasks;
using Quaterio.Shared.Services;

namespace Quaterio.Droid.Services
{
    /// <summary>
    /// No translator is reachable yet: no target language is offered and a translation comes back
    /// null, which the callers show as a failed translation.
    /// </summary>
    public class GoogleTranslatorService : ITranslatorService
    {
        public Dictionary<string, string> Languages { get; } = new Dictionary<string, string>();

        public Task<string> TranslateString(string to, string text, string from = null)
        {
            return Task.FromResult<string>(null);
        }
    }
}
