/*
 * Reads its bound text aloud through an injected text-to-speech service and holds popup display
 * state for the view. The view supplies MediaPlayer, and the model passes it unchanged to the
 * service.
 */
using Quaterio.Shared.Mvvm;
using Quaterio.Shared.Services;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Ioc;
using System;
using System.Threading.Tasks;

namespace Quaterio.Shared.ViewModel
{
    public class TextToSpeechViewModel : PopupVMBase
    {
        private readonly ITextToSpeechService _textToSpeechService;

        /// <summary>
        /// This is typed as object so shared code can hold a platform-specific player.
        /// </summary>
        public object MediaPlayer { get; set; }

        public string Text
        {
            get { return _Text; }
            set { Set(ref _Text, value); }
        }
        private string _Text;

        public bool IsCompact
        {
            get { return _IsCompact; }
            set { Set(ref _IsCompact, value); }
        }
        private bool _IsCompact;

        public bool IsHidden
        {
            get { return _IsHidden; }
            set { Set(ref _IsHidden, value); }
        }
        private bool _IsHidden = false;

        public TextToSpeechViewModel(ITextToSpeechService textToSpeechService)
        {
            _textToSpeechService = textToSpeechService;
            IsCompact = false;
        }

        /// <summary>
        /// This reads whatever Text holds when it is called, so set Text and MediaPlayer first.
        /// </summary>
        public async Task ReadText()
        {
            await _textToSpeechService.ReadText(Text, MediaPlayer);
        }
    }
}
