/*
 * Translation contract: a string-to-string Languages map and TranslateString, whose source
 * language from defaults to null.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Quaterio.Shared.Services
{
    public interface ITranslatorService
    {
        Dictionary<string, string> Languages { get; }

        Task<string> TranslateString(string to, string text, string from = null);
    }
}
