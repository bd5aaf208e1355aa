/*
 * Holds the bindable state shared by lesson pages: titles, video URLs and size, speakers, messages
 * and message styling. OnNavigatedTo loads message colors and font size from settings and picks a
 * video size by device form factor, but only on a new navigation. Once VimeoUrl is set,
 * GetDirectVideoUri (callable from derived classes) chooses between a native player fed by a
 * direct URL and a web player fed by an embeddable URL, and announces the choice over the default
 * Messenger. OnNavigatingFrom clears VimeoUrl, so a later GetDirectVideoUri does nothing until it
 * is set again.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading.Tasks;
using Quaterio.Shared.Messages;
using Quaterio.Shared.Mvvm;
using Quaterio.Shared.Services;
using Quaterio.Shared.Tools;
using GalaSoft.MvvmLight.Messaging;
using Splat;

namespace Quaterio.Shared.ViewModel
{
    public class LessonBasePageViewModel : VMBase
    {
        readonly IVimeoService _vimeoService;
        readonly IDeviceTypeService _deviceTypeService;
        readonly IGAnalyticsService _gAnalyticsService;
        readonly ISettingsService _settings;
        readonly IContentService _contentService;

        public LessonBasePageViewModel(
            IVimeoService vimeoService, 
            IDeviceTypeService deviceTypeService,
            IGAnalyticsService gAnalyticsService,
            ISettingsService settings,
            IContentService contentService)
        {
            _vimeoService = vimeoService;
            _deviceTypeService = deviceTypeService;
            _gAnalyticsService = gAnalyticsService;
            _settings = settings;
            _contentService = contentService;
        }

        string _Title;
        public string Title
        {
            get { return _Title; }
            set { Set(ref _Title, value); }
        }

        /// <summary>
        /// Used as the identifier in the VideoDirectUrlAvailable and VideoEmbeddableUrlAvailable
        /// messages and as the analytics label, so listeners can tell which lesson the video
        /// belongs to.
        /// </summary>
        string _Ordinal;
        public string Ordinal
        {
            get { return _Ordinal; }
            set { Set(ref _Ordinal, value); }
        }

        string _FullTitle;
        public string FullTitle
        {
            get { return _FullTitle; }
            set { Set(ref _FullTitle, value); }
        }

        /// <summary>
        /// Input to GetDirectVideoUri; null means there is no video, and OnNavigatingFrom resets it
        /// to null.
        /// </summary>
        string _VimeoUrl;
        public string VimeoUrl
        {
            get { return _VimeoUrl; }
            set { Set(ref _VimeoUrl, value); }
        }

        /// <summary>
        /// Each GetDirectVideoUri call that gets past the null check sets exactly one of
        /// IsNativePlayerVisible and IsWebPlayerVisible to true.
        /// </summary>
        bool _IsNativePlayerVisible;
        public bool IsNativePlayerVisible
        {
            get { return _IsNativePlayerVisible; }
            set { Set(ref _IsNativePlayerVisible, value); }
        }

        bool _IsWebPlayerVisible;
        public bool IsWebPlayerVisible
        {
            get { return _IsWebPlayerVisible; }
            set { Set(ref _IsWebPlayerVisible, value); }
        }

        string _VideoDirectUrl;
        public string VideoDirectUrl
        {
            get { return _VideoDirectUrl; }
            set { Set(ref _VideoDirectUrl, value); }
        }

        string _VideoEmbeddableUrl;
        public string VideoEmbeddableUrl
        {
            get { return _VideoEmbeddableUrl; }
            set { Set(ref _VideoEmbeddableUrl, value); }
        }

        string _VideoThumbnailUrl;
        public string VideoThumbnailUrl
        {
            get { return _VideoThumbnailUrl; }
            set { Set(ref _VideoThumbnailUrl, value); }
        }

        IBitmap _Thumbnail;
        public IBitmap Thumbnail
        {
            get { return _Thumbnail; }
            set { Set(ref _Thumbnail, value); }
        }

        double _VideoHeight;
        public double VideoHeight
        {
            get { return _VideoHeight; }
            set { Set(ref _VideoHeight, value); }
        }

        double _VideoWidth;
        public double VideoWidth
        {
            get { return _VideoWidth; }
            set { Set(ref _VideoWidth, value); }
        }

        SpeakerViewModel _SpeakerOne;
        public SpeakerViewModel SpeakerOne
        {
            get { return _SpeakerOne; }
            set { Set(ref _SpeakerOne, value); }
        }

        SpeakerViewModel _SpeakerTwo;
        public SpeakerViewModel SpeakerTwo
        {
            get { return _SpeakerTwo; }
            set { Set(ref _SpeakerTwo, value); }
        }

        IEnumerable<MessageViewModel> _Messages;
        public IEnumerable<MessageViewModel> Messages
        {
            get { return _Messages; }
            set { Set(ref _Messages, value); }
        }

        Color _MessageBubbleColor;
        public Color MessageBubbleColor
        {
            get { return _MessageBubbleColor; }
            set { Set(ref _MessageBubbleColor, value); }
        }

        Color _MessageForegroundColor;
        public Color MessageForegroundColor
        {
            get { return _MessageForegroundColor; }
            set { Set(ref _MessageForegroundColor, value); }
        }

        /// <summary>
        /// Derived in OnNavigatedTo from MessageBubbleColor through ColorModifier with isDarker
        /// false.
        /// </summary>
        Color _AnotherMessageBubbleColor;
        public Color AnotherMessageBubbleColor
        {
            get { return _AnotherMessageBubbleColor; }
            set { Set(ref _AnotherMessageBubbleColor, value); }
        }

        double _MessageFontSize;
        public double MessageFontSize
        {
            get { return _MessageFontSize; }
            set { Set(ref _MessageFontSize, value); }
        }

        /// <summary>
        /// Set to true as soon as a VimeoUrl exists, before it is known which player will be used.
        /// </summary>
        bool _IsVideoAvailable;
        public bool IsVideoAvailable
        {
            get { return _IsVideoAvailable; }
            set { Set(ref _IsVideoAvailable, value); }
        }

        bool _IsNarrowMode;
        public bool IsNarrowMode
        {
            get { return _IsNarrowMode; }
            set { Set(ref _IsNarrowMode, value); }
        }

        public override async Task OnNavigatedTo(object parameter, NavigationModeShared mode)
        {
            // Only a New navigation loads settings; other navigation modes keep the values loaded
            // earlier.
            if (mode == NavigationModeShared.New)
            {
                MessageBubbleColor = await _settings.GetMessageBubbleColor();
                MessageForegroundColor = await _settings.GetMessageForegroundColor();
                // Derived from the bubble color loaded just above, so it must come after that
                // assignment.
                AnotherMessageBubbleColor = ColorModifier.GetModifiedColor(MessageBubbleColor, isDarker: false);
                MessageFontSize = await _settings.GetMessageFontSize();

                // For example, a MacLike form factor gives a 1000 by 800 video; any other form
                // factor gives 600 by 400.
                VideoWidth = _deviceTypeService.GetDeviceFormFactorType() == DeviceFormFactorType.MacLike ? 1000 : 600;
                VideoHeight = _deviceTypeService.GetDeviceFormFactorType() == DeviceFormFactorType.MacLike ? 800 : 400;
            }
        }

        protected async Task GetDirectVideoUri()
        {
            if (VimeoUrl == null)
                return;

            IsVideoAvailable = true;

            // When the setting is off, no direct URL is fetched here, and the branch below goes by
            // VideoDirectUrl as it already stands.
            var isNativePlayerPreferred = await _settings.GetIsNativePlayerPreferred();
            if (isNativePlayerPreferred)
            {
                // Any exception from the lookup or the thumbnail download is swallowed; if the
                // lookup throws, this call assigns no direct URL, but if only the thumbnail fails,
                // the direct URL is already set and the native branch is still taken.
                try
                {
                    var videoUrls = await _vimeoService.GetDirectUri(VimeoUrl);

                    // A null result from GetDirectUri yields a null direct URL, which sends
                    // control to the embeddable fallback below.
                    VideoDirectUrl = videoUrls?.DirectUrl;
                    VideoThumbnailUrl = videoUrls?.ThumbnailImageUrl;

                    Thumbnail = await _contentService.GetImageSource(VideoThumbnailUrl.SafeToUri(), ContentFolders.ImageVideoThumbnailsFolder);
                }
                catch
                {
                    //ignore
                }
            }

            if (VideoDirectUrl != null)
            {
                IsNativePlayerVisible = true;
                // The message carries Ordinal so listeners can match it to this lesson.
                Messenger.Default.Send(new VideoDirectUrlAvailable { Ordinal = Ordinal });
                if (this is DialoguePageViewModel)
                {
                    // The Ready event is sent only when this instance is a DialoguePageViewModel.
                    _gAnalyticsService.SendEvent("Video", "Ready", Ordinal);
                }
            }
            else
            {
                // Fallback path: the embeddable URL is built from VimeoUrl without awaiting
                // anything.
                VideoEmbeddableUrl = _vimeoService.GetEmbeddableVideoUri(VimeoUrl);
                IsWebPlayerVisible = true;
                Messenger.Default.Send(new VideoEmbeddableUrlAvailable { Ordinal = Ordinal });
            }
        }

        public override async Task OnNavigatingFrom(object parameter, NavigationModeShared mode)
        {
            // Clearing VimeoUrl makes any later GetDirectVideoUri return at once until a new URL
            // is assigned.
            VimeoUrl = null;
        }
    }
}
