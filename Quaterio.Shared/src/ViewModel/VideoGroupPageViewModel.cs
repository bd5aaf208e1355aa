using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Quaterio.Shared.Model;
using Quaterio.Shared.Mvvm;
using Quaterio.Shared.Navigation;
using Quaterio.Shared.Services;
using Quaterio.Shared.Tools;

namespace Quaterio.Shared.ViewModel
{
    /// <summary>
    /// Lists the videos of one video group; a tap opens the video lesson as a recent one opens,
    /// with the free-user offer.
    /// </summary>
    public class VideoGroupPageViewModel : VMBase
    {
        private readonly IQuaterioApiService _api;
        private readonly IPurchaseService _purchaseService;

        private bool _isPro;

        private string _Title;
        private IEnumerable<Video> _Videos;

        public string Title { get => _Title; set => Set(ref _Title, value); }

        public IEnumerable<Video> Videos { get => _Videos; set => Set(ref _Videos, value); }

        public VideoGroupPageViewModel(IQuaterioApiService api, IPurchaseService purchaseService)
        {
            PageName = Pages.VideoGroup;

            _api = api;
            _purchaseService = purchaseService;
        }

        /// <summary>
        /// Takes the VideoGroup; the licence is checked on every visit, the list is loaded on a new
        /// navigation only.
        /// </summary>
        public override async Task OnNavigatedTo(object parameter, NavigationModeShared mode)
        {
            _isPro = await _purchaseService.CheckProduct(_purchaseService.UpgradeToProProductKey);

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
                new LessonViewModel(video.ToLesson(), _isPro).Open().FireAndForgetSafeAsync();
        }
    }
}
