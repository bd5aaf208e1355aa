using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using GalaSoft.MvvmLight.Ioc;
using Quaterio.Shared.Services;

namespace Quaterio.Shared.Tools
{
    public static class Extensions
    {
        private static readonly Random random = new Random();

        /// <summary>Null for a null or malformed address.</summary>
        public static Uri SafeToUri(this string s)
        {
            return Uri.TryCreate(s, UriKind.Absolute, out var uri) ? uri : null;
        }

        /// <summary>Runs the task without awaiting it; an exception goes to the handler, if any.</summary>
        public static async void FireAndForgetSafeAsync(this Task task, IErrorHandler handler = null)
        {
            try
            {
                await task;
            }
            catch (Exception ex)
            {
                handler?.HandleError(ex);
            }
        }

        /// <summary>A new instance on every call, where GetInstance returns the cached one.</summary>
        public static T GetNewInstance<T>(this SimpleIoc ioc) where T : class
        {
            return ioc.GetInstanceWithoutCaching<T>();
        }

        /// <summary>The date as yyyy-MM-dd.</summary>
        public static string ToUrlSafeDateString(this DateTime dateTime)
        {
            return dateTime.ToString("yyyy-MM-dd");
        }

        public static IEnumerable<T> PickRandom<T>(this IEnumerable<T> source, int count)
        {
            return source.OrderBy(x => random.Next()).Take(count).ToList();
        }

        /// <summary>The first digit in the text, or 0 when there is none.</summary>
        public static int GetFirstSingleDigitInt(this string s)
        {
            var digit = s.FirstOrDefault(char.IsDigit);
            return digit == default(char) ? 0 : digit - '0';
        }

        public static string StripHTML(this string s)
        {
            return s == null ? null : Regex.Replace(s, "<.*?>", string.Empty);
        }

        /// <summary>Edits (insert, delete, substitute, swap two neighbours) that turn s into t.</summary>
        public static int DamerauLevenshteinDistance(this string s, string t)
        {
            var d = new int[s.Length + 1, t.Length + 1];
            for (var i = 0; i <= s.Length; i++) d[i, 0] = i;
            for (var j = 0; j <= t.Length; j++) d[0, j] = j;
            for (var i = 1; i <= s.Length; i++)
            {
                for (var j = 1; j <= t.Length; j++)
                {
                    var cost = s[i - 1] == t[j - 1] ? 0 : 1;
                    d[i, j] = Math.Min(Math.Min(d[i - 1, j] + 1, d[i, j - 1] + 1), d[i - 1, j - 1] + cost);
                    if (i > 1 && j > 1 && s[i - 1] == t[j - 2] && s[i - 2] == t[j - 1])
                    {
                        d[i, j] = Math.Min(d[i, j], d[i - 2, j - 2] + 1);
                    }
                }
            }
            return d[s.Length, t.Length];
        }

        public static bool IsSame(this Color a, Color b)
        {
            return a.ToArgb() == b.ToArgb();
        }
    }
}
