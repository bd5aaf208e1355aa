/*
 * A file on the device, given by its URI and folder name.
 */
using System;

namespace Quaterio.Shared.Model
{
    public class LocalFile
    {
        public Uri Uri { get; set; }
        public string Folder { get; set; }
    }
}
