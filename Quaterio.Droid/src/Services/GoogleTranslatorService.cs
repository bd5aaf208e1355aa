using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Quaterio.Shared.Services;
using Quaterio.Shared.Tools;

namespace Quaterio.Droid.Services
{
    /// <summary>
    /// Asks the translator's get endpoint for the text in the target language; a null source
    /// language lets the translator detect it. Any failure comes back as null, which the callers
    /// show as a failed translation.
    /// </summary>
    public class GoogleTranslatorService : ITranslatorService
    {
        private static readonly HttpClient client = new HttpClient();

        private static string BaseUrl => ServerAddress.Get("https://translator.example/", "translate");

        public Dictionary<string, string> Languages { get; } = new Dictionary<string, string>
        {
            { "hu", "Magyar" },
            { "ja", "日本語" }
        };

        public async Task<string> TranslateString(string to, string text, string from = null)
        {
            try
            {
                var json = await client.GetStringAsync($"{BaseUrl}get?q={Uri.EscapeDataString(text)}&langpair={from ?? "Autodetect"}|{to}");
                return JsonConvert.DeserializeObject<TranslationResponse>(json)?.ResponseData?.TranslatedText;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
