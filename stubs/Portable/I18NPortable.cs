// Stand-in for I18NPortable (I18N.Current and the string Translate extension).
// Reads the embedded "<folder>.<locale>.txt" resources of the given assembly: "key = value" lines,
// "#" comments, "\n" escapes; a line without "=" continues the previous value on a new line.
// A key missing from the current locale comes from the fallback locale, else "?key?".
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace I18NPortable
{
    public class I18N
    {
        public static I18N Current { get; } = new I18N();

        private readonly Dictionary<string, Dictionary<string, string>> locales = new Dictionary<string, Dictionary<string, string>>();
        private Dictionary<string, string> current = new Dictionary<string, string>();
        private string fallbackLocale;
        private string resourcesFolder = "Locales";
        private string locale;

        public I18N SetFallbackLocale(string fallback)
        {
            fallbackLocale = fallback;
            return this;
        }

        public I18N SetResourcesFolder(string folder)
        {
            resourcesFolder = folder;
            return this;
        }

        public I18N Init(Assembly assembly)
        {
            locales.Clear();
            foreach (var name in assembly.GetManifestResourceNames().Where(n => n.Contains("." + resourcesFolder + ".") && n.EndsWith(".txt")))
            {
                var withoutExtension = name.Substring(0, name.Length - 4);
                using (var reader = new StreamReader(assembly.GetManifestResourceStream(name)))
                {
                    locales[withoutExtension.Substring(withoutExtension.LastIndexOf('.') + 1)] = Parse(reader);
                }
            }
            // Starts on the fallback locale, where the real library first tries the device's
            // current culture.
            Locale = fallbackLocale;
            return this;
        }

        /// <summary>A locale with no file falls back to the fallback locale.</summary>
        public string Locale
        {
            get { return locale; }
            set
            {
                locale = value != null && locales.ContainsKey(value) ? value : fallbackLocale;
                current = locale != null && locales.TryGetValue(locale, out var strings) ? strings : new Dictionary<string, string>();
            }
        }

        public string Translate(string key, params object[] args)
        {
            string value;
            if (!current.TryGetValue(key, out value)
                && !(fallbackLocale != null && locales.TryGetValue(fallbackLocale, out var fallback) && fallback.TryGetValue(key, out value)))
            {
                return "?" + key + "?";
            }
            return args != null && args.Length > 0 ? string.Format(value, args) : value;
        }

        private static Dictionary<string, string> Parse(TextReader reader)
        {
            var strings = new Dictionary<string, string>();
            string line, lastKey = null;
            while ((line = reader.ReadLine()) != null)
            {
                if (line.TrimStart().StartsWith("#") || line.Trim().Length == 0)
                {
                    continue;
                }
                var separator = line.IndexOf('=');
                if (separator < 0)
                {
                    if (lastKey != null)
                    {
                        strings[lastKey] += "\n" + line.Trim().Replace("\\n", "\n");
                    }
                    continue;
                }
                lastKey = line.Substring(0, separator).Trim();
                strings[lastKey] = line.Substring(separator + 1).Trim().Replace("\\n", "\n");
            }
            return strings;
        }
    }

    public static class I18NExtensions
    {
        public static string Translate(this string key, params object[] args) => I18N.Current.Translate(key, args);
    }
}
