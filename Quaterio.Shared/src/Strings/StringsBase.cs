/*
 * Configures the shared I18NPortable instance once through Initialize, then translates keys with
 * GetString; SetLocale switches the shared locale and notifies LocaleChanged subscribers.
 */
using System;
using System.Reflection;
using I18NPortable;

namespace Quaterio.Shared.Strings
{
    public class StringsBase
    {
        public static void Initialize(string currentLocale)
        {
            // Resources are loaded from the assembly that contains StringsBase.
            var stringsBaseTypeInfo = typeof(StringsBase).GetTypeInfo();
            // properly initializes the I18N instance
            I18NPortable.I18N.Current
                .SetFallbackLocale("en-US")
                .SetResourcesFolder("Strings")
                .Init(stringsBaseTypeInfo.Assembly);

            // this sets the locale of the I18N instance
            I18NPortable.I18N.Current.Locale = currentLocale;
        }

        public event EventHandler<string> LocaleChanged;

        public static string GetString(string key)
        {
            // A null key yields null rather than being translated.
            if (null == key) return null;
            return key.Translate();
        }

        public virtual void SetLocale(string locale)
        {
            I18NPortable.I18N.Current.Locale = locale;
            // Handlers run after the locale changes, so they see the new locale.
            LocaleChanged?.Invoke(this, locale);
        }
    }
}
