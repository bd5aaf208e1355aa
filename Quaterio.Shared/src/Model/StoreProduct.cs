/*
 * A store product as shown to the user: name, localized price and image.
 */
using System;

namespace Quaterio.Shared.Model
{
    public class StoreProduct
    {
        public string Name { get; set; }
        public string FormattedPrice { get; set; }
        public Uri ImageUri { get; set; }
    }
}
