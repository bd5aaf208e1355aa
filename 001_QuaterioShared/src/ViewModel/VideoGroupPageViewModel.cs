using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Quaterio.Shared.Model;
using Quaterio.Shared.Mvvm;
using Quaterio.Shared.Navigation;
using Quaterio.Shared.Services;

namespace Quaterio.Shared.ViewModel
{
    /// <summary>
    /// Lists the videos of one video group; a tap opens the video page.
    /// </summary>
    public class VideoGroupPageViewModel : VMBase
    {
        private readonly INavigationServiceEx _navigationService;
        private readonly IQuaterioApiService _api;

        private string _Title;
        private IEnumerable<Video> _Videos;

        public string Title { get => _Title; set => Set(ref _Title, value); }

        public IEnumerable<Video> Videos { get => _Videos; set => Set(ref _Videos, value); }

        public VideoGroupPageViewModel(INavigationServiceEx navigationService, IQuaterioApiService api)
        {
            PageName = Pages.VideoGroup;

            _navigationService = navigationService;
            _api = api;
        }

        /// <summary>Takes the VideoGroup; the list is loaded on a new navigation only.</summary>
        public override async Task OnNavigatedTo(object parameter, NavigationModeShared mode)
        {
            if (mode != NavigationModeShared.New || !(parameter is VideoGroup group))
                return;

            Title = group.Title;

            IsBusy = true;
            Videos = await _api.GetVideosByGroup(group.GroupKey);
            IsBusy = false;
        }

        public void HandleVideoItemClick(object sender, dynamic e)
        {
            int ix = e.Position;
            var video = Videos?.ElementAtOrDefault(ix);
            if (video != null)
                _navigationService.Navigate(Pages.Video, video);
        }
    }
}
