/*
 * Wraps one dialogue summary for display in a list. The constructor copies the model's fields into
 * bindable properties and starts loading the cover image in the background. OpenCommand hands the
 * model to the dialogue service. Download fetches the full details and, optionally, the dialogue
 * and vocabulary audio. The services come from the SimpleIoc container rather than constructor
 * parameters.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Quaterio.Shared.Model;
using Quaterio.Shared.Mvvm;
using Quaterio.Shared.Navigation;
using Quaterio.Shared.Services;
using Quaterio.Shared.Tools;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;
using Splat;

namespace Quaterio.Shared.ViewModel
{
    public class DialogueViewModel : VMBase
    {
        readonly IQuaterioApiService _api;
        readonly IContentService _contentService;
        readonly IDialogueService _dialogueService;

        #region Properties

        /// <summary>
        /// Set even when null; in that case every display property keeps its default value.
        /// </summary>
        public Dialogue Model { get; private set; }

        /// <summary>
        /// Assigned only by the LessonDetail constructor, and only after the main constructor has
        /// run.
        /// </summary>
        public LessonDetail LessonDetail { get; private set; }

        string _Title;
        public string Title
        {
            get { return _Title; }
            set { Set(ref _Title, value); }
        }

        ICommand _OpenCommand;
        public ICommand OpenCommand
        {
            get
            {
                return _OpenCommand ?? (_OpenCommand = new RelayCommand(async () =>
                {
                    await _dialogueService.Open(Model);
                }));
            }
        }

        Uri _Url;
        public Uri Url
        {
            get { return _Url; }
            set { Set(ref _Url, value); }
        }

        int _Ordinal;
        public int Ordinal
        {
            get { return _Ordinal; }
            set { Set(ref _Ordinal, value); }
        }

        Uri _CoverUrl;
        public Uri CoverUrl
        {
            get { return _CoverUrl; }
            set { Set(ref _CoverUrl, value); }
        }

        IBitmap _Cover;
        public IBitmap Cover
        {
            get { return _Cover; }
            set { Set(ref _Cover, value); }
        }

        string _Description;
        public string Description
        {
            get { return _Description; }
            set { Set(ref _Description, value); }
        }

        string _Difficulty;
        public string Difficulty
        {
            get { return _Difficulty; }
            set { Set(ref _Difficulty, value); }
        }

        bool _IsSelectionEnabled;
        public bool IsSelectionEnabled
        {
            get { return _IsSelectionEnabled; }
            set { Set(ref _IsSelectionEnabled, value); }
        }

        bool _IsSelected;
        public bool IsSelected
        {
            get { return _IsSelected; }
            set { Set(ref _IsSelected, value); }
        }


        bool _IsAvailableOffline;
        public bool IsAvailableOffline
        {
            get { return _IsAvailableOffline; }
            set { Set(ref _IsAvailableOffline, value); }
        }

        bool _IsProLicense;
        public bool IsProLicense
        {
            get { return _IsProLicense; }
            set { Set(ref _IsProLicense, value); }
        }

        bool _IsCurrentlyPlaying;
        public bool IsCurrentlyPlaying
        {
            get { return _IsCurrentlyPlaying; }
            set { Set(ref _IsCurrentlyPlaying, value); }
        }

        #endregion

        public string RemainingFreeOpensKey => "RemainingFreeOpensKey";

        /// <summary>
        /// The services are resolved before the null check, so Download and OpenCommand can still
        /// reach them. A null model returns early, leaving IsProLicense false even when isPro is
        /// true.
        /// </summary>
        public DialogueViewModel(Dialogue model, bool isPro)
        {
            _api = SimpleIoc.Default.GetInstance<IQuaterioApiService>();
            _contentService = SimpleIoc.Default.GetInstance<IContentService>();
            _dialogueService = SimpleIoc.Default.GetInstance<IDialogueService>();

            Model = model;

            if (model == null)
                return;

            Title = model.Title;
            Url = model.Url.SafeToUri();
            Ordinal = model.Ordinal;
            CoverUrl = model.CoverUrl.SafeToUri();
            Description = model.Description;
            Difficulty = model.Difficulty;

            IsProLicense = isPro;

            // Not awaited, so Cover fills in later while the constructor returns straight away.
            GetCoverImage().FireAndForgetSafeAsync();
        }

        /// <summary>
        /// Converts the lesson through ToDialogue and chains to the main constructor, so the cover
        /// load has already started when LessonDetail is assigned.
        /// </summary>
        public DialogueViewModel(LessonDetail lessonDetail, bool isPro) : this(lessonDetail.ToDialogue(), isPro)
        {
            LessonDetail = lessonDetail;
        }

        async Task GetCoverImage()
        {
            Cover = await _contentService.GetImageSource(CoverUrl, ContentFolders.ImageCoverFolder);
        }

        /// <summary>
        /// Needs a model; it uses the copied Ordinal to fetch details, and does nothing else if the
        /// API returns null.
        /// </summary>
        public async Task Download(bool audioToo, bool vocabAudioToo)
        {
            if (Model == null)
                return;

            var fullDialogue = await _api.GetFullDialogue(Ordinal);
            if (fullDialogue != null)
            {
                // The returned image is discarded; only the load itself is wanted here.
                await _contentService.GetImageSource(fullDialogue.MainImageUrl.SafeToUri(), ContentFolders.ImageMainFolder);

                if (fullDialogue.Speakers != null)
                {
                    var speakers = fullDialogue.Speakers.ToArray();
                    // Speaker images are fetched only when there are at least two speakers; with
                    // exactly one, none are fetched.
                    if (speakers.Length > 1)
                    {
                        var speakerOne = new SpeakerViewModel(speakers[0]);
                        var speakerTwo = new SpeakerViewModel(speakers[1]);
                        await speakerOne.GetImages();
                        await speakerTwo.GetImages();
                    }
                }

                // Each audio download is optional and skipped when its URL is null.
                if (audioToo && fullDialogue.AudioUrl != null)
                    await _contentService.GetContent(fullDialogue.AudioUrl.SafeToUri(), ContentFolders.AudioDialogueFolder);

                if (vocabAudioToo && fullDialogue.Vocabularies != null)
                    foreach (var vocab in fullDialogue.Vocabularies)
                        if(vocab.AudioUrl != null)
                            await _contentService.GetContent(vocab.AudioUrl.SafeToUri(), ContentFolders.AudioVocabFolder);

                // The comprehension quiz is fetched last, using the model's key and the ordinal.
                await _api.GetComprehensionQuiz(Model.Key, Ordinal);
            }
        }
    }
}
