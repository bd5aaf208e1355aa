using System;
using System.Linq;

namespace Quaterio.Shared.Tools
{
    /// <summary>
    /// Reads an app link such as "quaterio://app/Main/?p=reminder": Root is the first path segment
    /// after the base ("Main") and FirstParameter the value of the first query parameter ("reminder").
    /// </summary>
    public class DeepLinkParser
    {
        public string Root { get; private set; }
        public string FirstParameter { get; private set; }

        public static DeepLinkParser Create(string link)
        {
            var path = link.Split('?')[0];
            var schemeEnd = path.IndexOf("://", StringComparison.Ordinal);
            var segments = path.Substring(schemeEnd < 0 ? 0 : schemeEnd + 3).Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            return new DeepLinkParser
            {
                Root = segments.Skip(schemeEnd < 0 ? 0 : 1).FirstOrDefault(),
                FirstParameter = new QueryParameterCollection(link).Select(x => x.Value).FirstOrDefault()
            };
        }
    }
}
