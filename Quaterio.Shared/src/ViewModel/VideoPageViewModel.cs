/*
 * When navigation is new and the parameter is a Video, the lesson is written to recents, the
 * titles are set from the summary, and the full video is then fetched by its ordinal. The base
 * handler runs first, for every navigation mode. Speakers, messages and the Vimeo address come
 * only from the fetched video, and if the fetch returns null, the summary becomes _video so the
 * quiz command still has a Video. IsBusy covers the whole load, and a RefreshRecentsMessage is
 * sent at the end whether or not the fetch succeeded.
 */
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Quaterio.Shared.Messages;
using Quaterio.Shared.Model;
using Quaterio.Shared.Mvvm;
using Quaterio.Shared.Navigation;
using Quaterio.Shared.Services;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;

namespace Quaterio.Shared.ViewModel
{
    /// <summary>
    /// Page model for one video lesson: records it in recents, then loads its speakers, transcript
    /// and video address.
    /// </summary>
    public class VideoPageViewModel : LessonBasePageViewModel
    {
        readonly IQuaterioApiService _api;
        readonly INavigationServiceEx _navigationService;

        Video _video;

        ICommand _OpenComprehensionQuizCommand;
        /// <summary>
        /// Passes _video, which stays null until a new navigation has reached the fetch step.
        /// </summary>
        public ICommand OpenComprehensionQuizCommand
            => _OpenComprehensionQuizCommand ?? (_OpenComprehensionQuizCommand = new RelayCommand(() =>
                    _navigationService.Navigate(Pages.ComprehensionQuiz, _video)));

        public VideoPageViewModel(
            IVimeoService vimeoService,
            IDeviceTypeService deviceTypeService,
            IGAnalyticsService gAnalyticsService,
            ISettingsService settings,
            IContentService contentService,
            IQuaterioApiService api,
            INavigationServiceEx navigationService) : base(vimeoService, deviceTypeService, gAnalyticsService, settings, contentService)
        {
            PageName = Pages.Video;

            _api = api;
            _navigationService = navigationService;
        }

        /// <summary>Takes a Video (a summary is enough: the full video is read by its ordinal).</summary>
        public override async Task OnNavigatedTo(object parameter, NavigationModeShared mode)
        {
            await base.OnNavigatedTo(parameter, mode);

            if (mode != NavigationModeShared.New || !(parameter is Video summary))
                return;

            IsBusy = true;

            await _api.InsertToRecents(summary.ToLesson());

            Title = summary.Title;
            Ordinal = summary.Ordinal.ToString();
            // Example: Ordinal 12 and Title "Greetings" give "12 - Greetings".
            FullTitle = Ordinal + " - " + Title;

            var video = await _api.GetVideo(summary.Ordinal);
            _video = video ?? summary;
            if (video != null)
            {
                // A null Speakers array makes the comparison false. With a single speaker, only
                // SpeakerOne is set and SpeakerTwo keeps its earlier value.
                if (video.Speakers?.Length > 0)
                {
                    SpeakerOne = new SpeakerViewModel(video.Speakers[0]);
                    await SpeakerOne.GetImages();
                }
                if (video.Speakers?.Length > 1)
                {
                    SpeakerTwo = new SpeakerViewModel(video.Speakers[1]);
                    await SpeakerTwo.GetImages();
                }

                // Each message gets the base-class colors and font size, and null Messages leaves
                // Messages null.
                Messages = video.Messages?.Select(x => new MessageViewModel(x, MessageBubbleColor, MessageForegroundColor, AnotherMessageBubbleColor, MessageFontSize)).ToList();

                VimeoUrl = video.VimeoUrl;
                // Awaited after VimeoUrl is assigned, so IsBusy stays true until it completes.
                await GetDirectVideoUri();
            }

            IsBusy = false;

            Messenger.Default.Send(new RefreshRecentsMessage());
        }
    }
}
