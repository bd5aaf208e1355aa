/*
 * Declares async operations for content fetched from remote URIs and stored in named local
 * folders: resolving a local path, reading text or images, deleting local files and copying them
 * to a media library.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Quaterio.Shared.Model;
using Splat;

namespace Quaterio.Shared.Services
{
    public interface IContentService
    {
        Task<string> GetLocalContentPath(Uri remoteUri, string folder);

        Task<string> GetContent(Uri remoteUri, string folder, bool force = false);

        Task<IBitmap> GetImageSource(Uri remoteUri, string folder, bool force = false);

        Task DeleteAllContent();

        Task<int> DeleteContent(IEnumerable<LocalFile> localFiles);

        Task<int> CopyContentToMediaLibrary(IEnumerable<LocalFile> localFiles);
    }
}
