/*
 * Describes a selectable app language whose identity is its Locale. Equals and GetHashCode use
 * only Locale, while Like compares Parent, so "en-US" and an "en-GB" entry would be Like but not
 * Equal.
 */
namespace Quaterio.Shared.Services
{
    public class SupportedLanguage
    {
        public string Locale { get; set; }

        public string Parent { get; set; }

        public string DisplayName { get; set; }

        public override bool Equals(object obj)
        {
            var langObj = obj as SupportedLanguage;
            if (langObj == null)
                return false;
            // The string comparison is ordinal and case-sensitive, so "en-us" does not equal
            // "en-US".
            if (this.Locale == langObj.Locale)
                return true;
            return false;
        }

        public bool Like(SupportedLanguage other)
        {
            if (other == null)
                return false;
            if (this.Parent == other.Parent)
                return true;
            return false;
        }

        public override int GetHashCode()
        {
            return Locale?.GetHashCode() ?? 0;
        }

        public override string ToString()
        {
            return DisplayName;
        }
    }
}
