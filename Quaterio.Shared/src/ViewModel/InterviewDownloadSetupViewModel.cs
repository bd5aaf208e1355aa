/*
 * Holds the two download options chosen in the setup popup. Both start false, and the group page
 * reads them when downloading.
 */
using Quaterio.Shared.Mvvm;

namespace Quaterio.Shared.ViewModel
{
    public class InterviewDownloadSetupViewModel : PopupVMBase
    {
        private bool _DownloadMainAudio = false;
        private bool _DownloadVocabAudio = false;

        public bool DownloadMainAudio { get => _DownloadMainAudio; set => Set(ref _DownloadMainAudio, value); }

        public bool DownloadVocabAudio { get => _DownloadVocabAudio; set => Set(ref _DownloadVocabAudio, value); }
    }
}
