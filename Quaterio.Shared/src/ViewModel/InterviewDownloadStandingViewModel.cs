/*
 * Holds the progress shown in the download popup. The group page updates the "done / total" text
 * and both counts after each dialogue finishes.
 */
using Quaterio.Shared.Mvvm;

namespace Quaterio.Shared.ViewModel
{
    public class InterviewDownloadStandingViewModel : PopupVMBase
    {
        private string _DownloadStanding;
        private int _NumberOfDownloaded;
        private int _NumberOfSelected;

        public string DownloadStanding { get => _DownloadStanding; set => Set(ref _DownloadStanding, value); }

        public int NumberOfDownloaded { get => _NumberOfDownloaded; set => Set(ref _NumberOfDownloaded, value); }

        public int NumberOfSelected { get => _NumberOfSelected; set => Set(ref _NumberOfSelected, value); }
    }
}
