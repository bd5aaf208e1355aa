using System.Drawing;
using System.Threading.Tasks;
using GalaSoft.MvvmLight.Ioc;
using Quaterio.Shared.Mvvm;
using Quaterio.Shared.Navigation;
using Quaterio.Shared.Services;

namespace Quaterio.Shared.ViewModel
{
    /// <summary>
    /// One line of a dialogue as a chat bubble, with the page's colours and font size, and its text
    /// translated on demand into the language chosen in settings.
    /// </summary>
    public class MessageViewModel : VMBase
    {
        private readonly INavigationServiceEx _navigationService;
        private readonly ITranslatorService _translatorService;
        private readonly ISettingsService _settings;
        private string _Translated;

        public Model.Message Model { get; }
        public string Message => Model.Text;
        public Color MessageBubbleColor { get; }
        public Color MessageForegroundColor { get; }
        public Color AnotherMessageBubbleColor { get; }
        public double MessageFontSize { get; }

        public string Translated { get => _Translated; set => Set(ref _Translated, value); }

        public MessageViewModel(Model.Message model, Color messageBubbleColor, Color messageForegroundColor, Color anotherMessageBubbleColor, double messageFontSize)
        {
            _navigationService = SimpleIoc.Default.GetInstance<INavigationServiceEx>();
            _translatorService = SimpleIoc.Default.GetInstance<ITranslatorService>();
            _settings = SimpleIoc.Default.GetInstance<ISettingsService>();
            Model = model;
            MessageBubbleColor = messageBubbleColor;
            MessageForegroundColor = messageForegroundColor;
            AnotherMessageBubbleColor = anotherMessageBubbleColor;
            MessageFontSize = messageFontSize;
        }

        /// <summary>With no target language set, this opens the settings page instead of translating.</summary>
        public async Task TranslateText()
        {
            IsBusy = true;
            var lang = await _settings.GetTranslateTargetLanguageCode();
            if (lang == null)
            {
                _navigationService.Navigate(Pages.Settings, "language");
            }
            else
            {
                Translated = await _translatorService.TranslateString(lang, Message, null);
            }
            IsBusy = false;
        }
    }
}
