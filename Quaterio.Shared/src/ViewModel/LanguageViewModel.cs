/*
 * Pairs a language's display name with its code.
 */
namespace Quaterio.Shared.ViewModel
{
    public class LanguageViewModel
    {
        public string DisplayName { get; set; }
        public string Code { get; set; }
    }
}
