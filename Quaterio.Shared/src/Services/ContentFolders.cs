/*
 * Names the content subfolders for vocabulary audio, dialogue audio and several image kinds.
 * AllFolders gathers all seven names so callers can loop over them.
 */
using System.Collections.Generic;

namespace Quaterio.Shared.Services
{
    public class ContentFolders
    {
        public static readonly string AudioVocabFolder = "audiovocab";
        public static readonly string AudioDialogueFolder = "audiodialogue";
        public static readonly string ImageMainFolder = "images";
        public static readonly string ImageCoverFolder = "covers";
        public static readonly string ImageFlagFolder = "flags";
        public static readonly string ImagePortraitFolder = "portraits";
        public static readonly string ImageVideoThumbnailsFolder = "videothumbnails";
        
        /// <summary>
        /// A new array is built on each read, so changes a caller makes to it are not kept. Its
        /// order follows the field declarations.
        /// </summary>
        public static IEnumerable<string> AllFolders => new[]{
            AudioVocabFolder,
            AudioDialogueFolder,
            ImageMainFolder,
            ImageCoverFolder,
            ImageFlagFolder,
            ImagePortraitFolder,
            ImageVideoThumbnailsFolder
        };
    }
}
