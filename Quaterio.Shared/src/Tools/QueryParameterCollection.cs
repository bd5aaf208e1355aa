/*
 * Parses the query string of a URI into an ordered list of key/value pairs that the collection
 * then holds and edits like any Collection. Both constructors pass the text to one static parser,
 * which keeps keys and values exactly as written, without URL decoding, and keeps duplicate keys.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
namespace Quaterio.Shared.Tools
{
    public class QueryParameterCollection : Collection<KeyValuePair<string, string>>
    {
        public QueryParameterCollection(Uri uri)
            : this(uri?.OriginalString)
        { }

        public QueryParameterCollection(string uri)
            : base(CreatePairsFromUri(uri))
        { }

        private static IList<KeyValuePair<string, string>> CreatePairsFromUri(string uri)
        {
            // A null uri gives a null index, and GetValueOrDefault(-1) sends both that case and a
            // missing '?' to the empty list.
            var qsi = uri?.IndexOf('?');
            if (qsi.GetValueOrDefault(-1) != -1)
            {
                // A bare trailing '?' still yields one pair whose key and value are both empty.
                return uri.Substring(qsi.Value + 1).Split('&')
                    .Select(x =>
                    {
                        var s = x.Split(new[] { '=' }, 2);
                        // A part with no '=' gets an empty value, e.g. "a&b=2" gives ("a",""),
                        // ("b","2"); a value keeps any '=' after the first, e.g. "c=YQ==".
                        return new KeyValuePair<string, string>(s[0], s.Length > 1 ? s[1] : string.Empty);
                    })
                    .ToList();
            }
            return new List<KeyValuePair<string, string>>();
        }
    }
}
