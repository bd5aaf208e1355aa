/*
 * Stores remote files on the device and caches remote images. Downloaded files go to a path built
 * from the app's personal folder, an optional subfolder and the last segment of the URI.
 * GetLocalContentPath, GetContent, DeleteContent and CopyContentToMediaLibrary all locate files
 * through that same GetPath rule. Images take a separate route through the Akavache user-account
 * cache, keyed by folder and URI. DeleteAllContent clears both stores: every known content folder
 * on disk, then the whole cache.
 */
using Quaterio.Shared.Services;
using Akavache;
using System.Threading.Tasks;
using System;
using System.Collections.Generic;
using System.Reactive.Linq;
using System.IO;
using System.Net;
using Quaterio.Shared.Model;
using Quaterio.Shared.Messages;
using GalaSoft.MvvmLight.Messaging;
using Splat;
using System.Linq;
using Quaterio.Droid.Services;
using Quaterio.Shared.Tools;using Quaterio.Shared.Strings;
using Environment = System.Environment;

namespace Quaterio.Droid.Services
{
	public class ContentService : IContentService
	{
        private readonly IPopupService _dialogService;
        /// <summary>
        /// Akavache per-user cache, set once in the constructor and shared by image loading and
        /// DeleteAllContent.
        /// </summary>
        IBlobCache cache;

		public ContentService(IPopupService dialogService)
		{
            _dialogService = dialogService;
			// Registrations.Start sets the application name before BlobCache.UserAccount is read
			// on the next line, so these two steps must stay in this order.
			Akavache.Registrations.Start("Quaterio");
			cache = BlobCache.UserAccount;

			// Registers Splat's platform bitmap loader, which the Akavache image loading in
			// GetImageSource uses to turn downloaded bytes into bitmaps.
			Splat.ServiceLocationDrawingInitialization.RegisterPlatformBitmapLoader(Locator.CurrentMutable);
		}

        public async Task DeleteAllContent()
        {
            _dialogService.ShowNotification(QuaterioStrings.DeletingOfflineContent);

            // Each folder is deleted recursively with its files; a folder that was never created
            // is skipped.
            foreach(var folder in ContentFolders.AllFolders)
            {
                var folderPath = PrepareFolder(folder);

                if (Directory.Exists(folderPath))
                    Directory.Delete(folderPath, true);
            }

            // Runs after the disk deletion, so the completion notice appears only once both stores
            // are emptied.
            await cache.InvalidateAll();


            _dialogService.ShowNotification(QuaterioStrings.AllOfflineContentDeleted);
        }

        public async Task<string> GetLocalContentPath(Uri remoteUri, string folder)
        {
            if (remoteUri == null)
                return null;

            var path = GetPath(remoteUri, folder);
            
            // Only presence is checked, so any file already at the computed path counts as local
            // content.
            var exists = CheckFile(path);
            
            if (exists)
                return path;

            return null;
        }

        /// <summary>
        /// Returns the existing file when present, unless force asks for it again; otherwise
        /// downloads it. Any failure returns null and leaves no partly written file.
        /// </summary>
        public async Task<string> GetContent(Uri remoteUri, string folder, bool force = false)
        {
            
            if (remoteUri == null)
                return null;

            var path = GetPath(remoteUri, folder);

            var exists = CheckFile(path);

            if (exists && !force)
                return path;

            string downloadedPath = null;
            
            try
            {
                // The subfolder is created on first download so the file can be written into it.
                if (!Directory.Exists(PrepareFolder(folder)))
                {
                    Directory.CreateDirectory(PrepareFolder(folder));
                }
                
				using (var webClient = new System.Net.WebClient())
				{
					await webClient.DownloadFileTaskAsync(remoteUri, path);
				}

                downloadedPath = path;
			}
            catch
            {
                if (File.Exists(path))
                    File.Delete(path);
            }

            return downloadedPath;
		}

		public async Task<IBitmap> GetImageSource(Uri remoteUri, string folder, bool force = false)
		{
			if (remoteUri == null)
				return null;

			if (folder == null)
				folder = string.Empty;

			// Folder "covers" and a URI ending in "/img/a.png" give "covers_" followed by the full
			// URI; a null folder yields a key starting with "_". Passing force fetches the image
			// again instead of using the cached copy.
			var key = folder + "_" + remoteUri.ToString();
			IBitmap bmpSource = null;

			try
			{
				// Any exception from the fetch or decode is swallowed, which leaves null as the
				// result.
				bmpSource = await cache.LoadImageFromUrl(key, remoteUri.ToString(), force);
			}
			catch (Exception ex)
			{

			}


			return bmpSource;
		}


        /// <summary>
        /// Counts only the files that were downloaded and are now removed.
        /// </summary>
        public async Task<int> DeleteContent(IEnumerable<LocalFile> localFiles)
        {
            var count = 0;
            foreach (var localFile in localFiles)
            {
                // Reuses the lookup in GetLocalContentPath, so a null Uri or an absent file is
                // skipped without error.
                var path = await GetLocalContentPath(localFile.Uri, localFile.Folder);
                if (path == null)
                    continue;

                File.Delete(path);
                count++;
            }
            return count;
        }

        /// <summary>
        /// Copies the downloaded files into the music folder, replacing files of the same name;
        /// files not downloaded are skipped.
        /// </summary>
        public async Task<int> CopyContentToMediaLibrary(IEnumerable<LocalFile> localFiles)
        {
            // The Create option makes the music folder if it does not exist yet.
            var library = Environment.GetFolderPath(Environment.SpecialFolder.MyMusic, Environment.SpecialFolderOption.Create);
            var count = 0;
            foreach (var localFile in localFiles)
            {
                var path = await GetLocalContentPath(localFile.Uri, localFile.Folder);
                if (path == null)
                    continue;

                // Only the file name is kept, so two files with the same name from different
                // folders overwrite each other here, and both are counted.
                File.Copy(path, Path.Combine(library, Path.GetFileName(path)), true);
                count++;
            }
            return count;
        }

        private bool CheckFile(string fileName)
        {
            // A null or empty path counts as missing.
            if (string.IsNullOrEmpty(fileName)) return false;
            if (File.Exists(fileName)) return true;

            return false;
        }

        private string GetPath(Uri remoteUri, string folder)
        {
            var fileName = GetFileName(remoteUri);
            fileName = Path.Combine(PrepareFolder(folder), fileName);

            return fileName;
        }

        private string GetFileName(Uri remoteUri)
        {
			// Keeps the text after the last slash: a URI ending in "/audio/word.mp3" gives
			// "word.mp3". Any query string stays part of the name.
			var fileName = remoteUri.ToString().Split('/').Last();
            return fileName;
			
		}

        private string PrepareFolder(string folder)
        {
            // All content lives under the personal folder. A null folder puts files directly in
            // it, while "lessons" gives the personal folder joined with "lessons".
            var path = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            
            if (folder == null)
                return path;

            var folderNamePath = Path.Combine(path, folder);
			
			return folderNamePath;
		}
    }
}
