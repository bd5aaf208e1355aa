/*
 * Keeps the settings page's choice lists and selections in step with ISettingsService. A New
 * navigation runs Load, which reads each stored value and builds each list. A user's choice
 * reaches a property setter, which stores the new value unawaited. Choosing another app language
 * runs ChangeLanguage, which switches the locale, stores the language, runs Load again and then
 * raises SupportedLanguagesChanged. Any other navigation mode refreshes only the reminder text.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Quaterio.Shared.Mvvm;
using Quaterio.Shared.Navigation;
using Quaterio.Shared.Services;
using Quaterio.Shared.Strings;
using Quaterio.Shared.Tools;
using GalaSoft.MvvmLight.Command;

namespace Quaterio.Shared.ViewModel
{
    /// <summary>
    /// The settings page: each choice is stored through ISettingsService as soon as it changes; the
    /// upgrade section shows while Pro is not owned.
    /// </summary>
    public class SettingsPageViewModel : VMBase
    {
        private readonly INavigationServiceEx _navigationService;
        private readonly ISettingsService _settings;
        private readonly IPurchaseService _purchaseService;
        private readonly ITranslatorService _translator;
        private readonly IGAnalyticsService _gAnalyticsService;
        private readonly IPopupService _popupService;
        private readonly IContentService _contentService;

        private LanguageViewModel _SelectedTranslationLanguage;
        private SupportedLanguage _SelectedSupportedLanguage;
        private FontSize _SelectedFontSize;
        private BubbleColor _SelectedMessageBubbleColor;
        private BubbleColor _SelectedMessageForegroundColor;
        private VideoQualitySetting _SelectedVideoQuality;
        private bool _IsNativePlayerPreferred;
        private ICommand _ShowPurchaseCommand;
        private ICommand _OpenReminderCommand;
        private ICommand _DeleteOfflineContentCommand;
        private bool _IsShowUpgrade;
        private IEnumerable<LanguageViewModel> _TranslationLanguages;
        private bool _IsTranslationLanguageDropDownOpen;
        private IEnumerable<SupportedLanguage> _SupportedLanguages;
        private bool _IsLanguageSelectorVisible;
        private IEnumerable<FontSize> _FontSizes;
        private IEnumerable<BubbleColor> _MessageBubbleColors;
        private IEnumerable<BubbleColor> _MessageForegroundColors;
        private IEnumerable<VideoQualitySetting> _VideoQualities;
        private string _ReminderText;

        /// <summary>Raised after the app language changed and every list was rebuilt in it.</summary>
        public event EventHandler SupportedLanguagesChanged;

        public bool IsShowUpgrade
        {
            get => _IsShowUpgrade;
            private set => Set(ref _IsShowUpgrade, value);
        }

        public IEnumerable<LanguageViewModel> TranslationLanguages
        {
            get => _TranslationLanguages;
            private set => Set(ref _TranslationLanguages, value);
        }

        public LanguageViewModel SelectedTranslationLanguage
        {
            get => _SelectedTranslationLanguage;
            set
            {
                // Set returns true only for a different value, so choosing the same language again
                // stores nothing, and a null selection is never stored. The store runs unawaited
                // with no handler, so a failure in it is dropped.
                if (Set(ref _SelectedTranslationLanguage, value) && value != null)
                    _settings.SetTranslateTargetLanguageCode(value.Code).FireAndForgetSafeAsync();
            }
        }

        /// <summary>True when the page was opened with "language", to pick a translation language.</summary>
        public bool IsTranslationLanguageDropDownOpen
        {
            get => _IsTranslationLanguageDropDownOpen;
            private set => Set(ref _IsTranslationLanguageDropDownOpen, value);
        }

        public IEnumerable<SupportedLanguage> SupportedLanguages
        {
            get => _SupportedLanguages;
            private set => Set(ref _SupportedLanguages, value);
        }

        public SupportedLanguage SelectedSupportedLanguage
        {
            get => _SelectedSupportedLanguage;
            set
            {
                // ChangeLanguage is not awaited, so the setter returns before the new language is
                // applied.
                if (Set(ref _SelectedSupportedLanguage, value) && value != null)
                    ChangeLanguage(value).FireAndForgetSafeAsync();
            }
        }

        public bool IsLanguageSelectorVisible
        {
            get => _IsLanguageSelectorVisible;
            private set => Set(ref _IsLanguageSelectorVisible, value);
        }

        public IEnumerable<FontSize> FontSizes
        {
            get => _FontSizes;
            private set => Set(ref _FontSizes, value);
        }

        public FontSize SelectedFontSize
        {
            get => _SelectedFontSize;
            set
            {
                // Stores the numeric size, e.g. 20 for Medium.
                if (Set(ref _SelectedFontSize, value) && value != null)
                    _settings.SetMessageFontSize(value.Size).FireAndForgetSafeAsync();
            }
        }

        public IEnumerable<BubbleColor> MessageBubbleColors
        {
            get => _MessageBubbleColors;
            private set => Set(ref _MessageBubbleColors, value);
        }

        public BubbleColor SelectedMessageBubbleColor
        {
            get => _SelectedMessageBubbleColor;
            set
            {
                if (Set(ref _SelectedMessageBubbleColor, value) && value != null)
                    _settings.SetMessageBubbleColor(value.Color).FireAndForgetSafeAsync();
            }
        }

        public IEnumerable<BubbleColor> MessageForegroundColors
        {
            get => _MessageForegroundColors;
            private set => Set(ref _MessageForegroundColors, value);
        }

        public BubbleColor SelectedMessageForegroundColor
        {
            get => _SelectedMessageForegroundColor;
            set
            {
                if (Set(ref _SelectedMessageForegroundColor, value) && value != null)
                    _settings.SetMessageForegroundColor(value.Color).FireAndForgetSafeAsync();
            }
        }

        public IEnumerable<VideoQualitySetting> VideoQualities
        {
            get => _VideoQualities;
            private set => Set(ref _VideoQualities, value);
        }

        public VideoQualitySetting SelectedVideoQuality
        {
            get => _SelectedVideoQuality;
            set
            {
                if (Set(ref _SelectedVideoQuality, value) && value != null)
                    _settings.SetVideoQuality(value.Quality).FireAndForgetSafeAsync();
            }
        }

        public bool IsNativePlayerPreferred
        {
            get => _IsNativePlayerPreferred;
            set
            {
                // A bool has no null case, so every actual change is stored.
                if (Set(ref _IsNativePlayerPreferred, value))
                    _settings.SetIsNativePlayerPreferred(value).FireAndForgetSafeAsync();
            }
        }

        /// <summary>
        /// Same analytics event as the main toolbar's purchase command, tagged with the settings
        /// button as the source.
        /// </summary>
        public ICommand ShowPurchaseCommand => _ShowPurchaseCommand ?? (_ShowPurchaseCommand = new RelayCommand(() =>
        {
            _gAnalyticsService.SendEvent(Analytics.Events.PurchaseOpenedFrom, Analytics.Actions.PurchaseOpenedFrom.SettingsButton, "", 0);
            _navigationService.Navigate(Pages.Purchase);
        }));

        public ICommand OpenReminderCommand => _OpenReminderCommand ?? (_OpenReminderCommand = new RelayCommand(() => _navigationService.Navigate(Pages.Reminder)));

        /// <summary>NoReminderSet, or ReminderIsSetTo with the saved days and time.</summary>
        public string ReminderText
        {
            get => _ReminderText;
            private set => Set(ref _ReminderText, value);
        }

        public ICommand DeleteOfflineContentCommand => _DeleteOfflineContentCommand ?? (_DeleteOfflineContentCommand = new RelayCommand(async () =>
        {
            // Content is deleted only when the primary (Yes) button is chosen; any other result
            // leaves it.
            if (await _popupService.ShowAsync(Strings.DeleteOfflineContentQuestion, Strings.DeleteOfflineContentTitle, Strings.Yes, Strings.No) == PopupResult.Primary)
                await _contentService.DeleteAllContent();
        }));

        public SettingsPageViewModel(INavigationServiceEx navigationService, ISettingsService settings, IPurchaseService purchaseService, ITranslatorService translator, IGAnalyticsService gAnalyticsService, IPopupService popupService, IContentService contentService)
        {
            PageName = Pages.Settings;

            _navigationService = navigationService;
            _settings = settings;
            _purchaseService = purchaseService;
            _translator = translator;
            _gAnalyticsService = gAnalyticsService;
            _popupService = popupService;
            _contentService = contentService;
        }

        public override async Task OnNavigatedTo(object parameter, NavigationModeShared mode)
        {
            // Lists and selections stay as loaded; only the reminder text is read again.
            if (mode != NavigationModeShared.New)
            {
                await LoadReminderText();
                return;
            }

            // MessageViewModel and PhrasalVerbViewModel navigate here with "language" when no
            // target language is set; null or any other parameter leaves the drop-down closed.
            IsTranslationLanguageDropDownOpen = parameter as string == "language";
            await Load();
        }

        /// <summary>
        /// Fills the lists and their stored selections; the fields are set directly so that loading
        /// stores nothing.
        /// </summary>
        private async Task Load()
        {
            // The upgrade section shows whenever the Pro check returns false.
            IsShowUpgrade = !await _purchaseService.CheckProduct(_purchaseService.UpgradeToProProductKey);

            var code = await _settings.GetTranslateTargetLanguageCode();
            // Each entry of the translator's Languages becomes a row with its key as Code and its
            // value as display name.
            TranslationLanguages = _translator.Languages.Select(x => new LanguageViewModel { Code = x.Key, DisplayName = x.Value }).ToList();
            // A stored code missing from the list leaves the selection null.
            _SelectedTranslationLanguage = TranslationLanguages.FirstOrDefault(x => x.Code == code);

            SupportedLanguages = _settings.SupportedLanguages;
            // The selector shows only with two or more languages.
            IsLanguageSelectorVisible = SupportedLanguages.Count() > 1;
            // Taken straight from settings rather than looked up in SupportedLanguages.
            _SelectedSupportedLanguage = await _settings.GetLanguage();

            var size = await _settings.GetMessageFontSize();
            FontSizes = new List<FontSize>
            {
                new FontSize { DisplayName = Strings.Small, Size = 12 },
                new FontSize { DisplayName = Strings.Normal, Size = 16 },
                new FontSize { DisplayName = Strings.Medium, Size = 20 },
                new FontSize { DisplayName = Strings.Large, Size = 24 }
            };
            // Sizes are 12, 16, 20 and 24; a stored size such as 18 matches none and leaves no
            // selection.
            _SelectedFontSize = FontSizes.FirstOrDefault(x => x.Size == size);

            var bubble = await _settings.GetMessageBubbleColor();
            // The app's accent colour is the first choice, ahead of five fixed colours.
            MessageBubbleColors = ToBubbleColors(_settings.AccentColor, Color.SteelBlue, Color.SeaGreen, Color.IndianRed, Color.DarkOrange, Color.SlateGray);
            // IsSame compares ARGB values, because Color equality also compares whether a colour
            // is named, so Color.SteelBlue would not equal Color.FromArgb with the same channels.
            _SelectedMessageBubbleColor = MessageBubbleColors.FirstOrDefault(x => x.Color.IsSame(bubble));

            var foreground = await _settings.GetMessageForegroundColor();
            // Three fixed text colours, matched against the stored one by ARGB as above.
            MessageForegroundColors = ToBubbleColors(Color.White, Color.Black, Color.LightYellow);
            _SelectedMessageForegroundColor = MessageForegroundColors.FirstOrDefault(x => x.Color.IsSame(foreground));

            // Set with the property name raises the change notification but bypasses the
            // property's setter, so the loaded value is not stored again.
            Set(ref _IsNativePlayerPreferred, await _settings.GetIsNativePlayerPreferred(), nameof(IsNativePlayerPreferred));

            var quality = await _settings.GetVideoQuality();
            VideoQualities = new List<VideoQualitySetting>
            {
                new VideoQualitySetting { DisplayName = Strings.Low, Quality = VideoQuality.Low },
                new VideoQualitySetting { DisplayName = Strings.VideoQualityMedium, Quality = VideoQuality.Medium },
                new VideoQualitySetting { DisplayName = Strings.High_if_available, Quality = VideoQuality.High }
            };
            // Matched by enum value; a stored quality outside the three leaves no selection.
            _SelectedVideoQuality = VideoQualities.FirstOrDefault(x => x.Quality == quality);

            await LoadReminderText();
        }

        private async Task LoadReminderText()
        {
            var reminder = await _settings.GetReminderInUse();
            // e.g. Monday and Friday at 7:30 give the ReminderIsSetTo text, then the localized
            // names looked up by each day's ToString text such as "Monday", joined with ", ", then
            // "07:30", as hh pads the hour to two digits.
            ReminderText = reminder == null ? Strings.NoReminderSet
                : $"{Strings.ReminderIsSetTo} {string.Join(", ", reminder.Days.Select(x => StringsBase.GetString(x.ToString())))} {reminder.TimeOfDay:hh\\:mm}";
        }

        /// <summary>
        /// params lets each caller list its colours inline; each becomes a BubbleColor row in the
        /// given order.
        /// </summary>
        private static List<BubbleColor> ToBubbleColors(params Color[] colors) => colors.Select(x => new BubbleColor { Color = x }).ToList();

        /// <summary>The locale is switched first, so the stored language's display names come in it.</summary>
        private async Task ChangeLanguage(SupportedLanguage language)
        {
            Strings.SetLocale(language.Locale);
            await _settings.SetLanguage(language);
            // Load rebuilds every list in the new locale and reads the language back from
            // settings, which is why SetLanguage is awaited first.
            await Load();
            // Raised only after Load finishes; an exception in any step ends the call before it,
            // and with no handler the failure is dropped.
            SupportedLanguagesChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
