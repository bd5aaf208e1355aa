/*
 * Models for deserializing a translation reply with Json.NET, mapping the
 * responseData.translatedText JSON path onto C# properties.
 */
using Newtonsoft.Json;

namespace Quaterio.Shared.Services
{
    public class TranslationResponse
    {
        [JsonProperty(PropertyName = "responseData")]
        public TranslatedFragment ResponseData { get; set; }
    }

    public class TranslatedFragment
    {
        [JsonProperty(PropertyName = "translatedText")]
        public string TranslatedText { get; set; }
    }
}
