/*
 * Members a view model exposes for audio: a settable availability flag and audio URL, plus
 * read-only folder, titles and album image URI.
 */
using System;

namespace Quaterio.Shared.ViewModel
{
    public interface IAudioCapable
    {
        bool IsAudioAvailable { get; set; }

        Uri AudioUrl { get; set; }

        string AudioFolder { get; }

        string DisplayTitle { get; }

        string AlbumImageUri { get; }

        string DisplaySubtitle { get; }
    }
}
