using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Quaterio.Shared.Model;
using Quaterio.Shared.Mvvm;
using Quaterio.Shared.Navigation;
using Quaterio.Shared.NavParams;
using Quaterio.Shared.Services;
using Quaterio.Shared.Tools;
using GalaSoft.MvvmLight.Ioc;

namespace Quaterio.Shared.ViewModel
{
    /// <summary>
    /// Page model for swiping through vocabulary words, with a player queued with every word's audio.
    /// </summary>
    public class VocabularyPageViewModel : VMBase
    {
        private readonly IQuaterioApiService _api;

        private VocabulariesViewModel _VocabulariesVM;
        private PlayerViewModel _PlayerVM;

        public VocabulariesViewModel VocabulariesVM { get => _VocabulariesVM; set => Set(ref _VocabulariesVM, value); }

        public PlayerViewModel PlayerVM { get => _PlayerVM; set => Set(ref _PlayerVM, value); }

        public VocabularyPageViewModel(IQuaterioApiService api)
        {
            PageName = Pages.Vocabulary;

            // A new player instance per page, as on the dialogue page.
            PlayerVM = SimpleIoc.Default.GetNewInstance<PlayerViewModel>();

            _api = api;
        }

        /// <summary>
        /// Takes a VocabularyPageNavParam, or a link "quaterio-vocabulary://x" where a number x gives
        /// the words of that lesson and any other x the entries of that expression.
        /// </summary>
        public override async Task OnNavigatedTo(object parameter, NavigationModeShared mode)
        {
            if (mode == NavigationModeShared.New)
            {
                IEnumerable<Vocabulary> vocabularies = null;
                string selected = null;
                if (parameter is VocabularyPageNavParam navParam)
                {
                    vocabularies = navParam.Vocabularies;
                    selected = navParam.SelectedVocabulary;
                }
                else if (parameter is string link)
                {
                    selected = ExpressionsPageViewModel.GetLinkValue(link);
                    IsBusy = true;
                    vocabularies = int.TryParse(selected, out var ordinal)
                        ? await _api.GetVocabulariesByOrdinal(ordinal)
                        : await _api.GetVocabulariesByExpression(selected);
                    IsBusy = false;
                }

                var list = vocabularies?.Select(x => new VocabularyViewModel(x)).ToList();
                VocabulariesVM = new VocabulariesViewModel
                {
                    Vocabularies = list,
                    SelectedVocabulary = list?.FirstOrDefault(x => x.Expression == selected) ?? list?.FirstOrDefault()
                };
            }

            // Back and Forward tear the player down and Paused only pauses it, as on the dialogue page.
            if (mode == NavigationModeShared.New || mode == NavigationModeShared.Back)
                InitPlayer().FireAndForgetSafeAsync();
            else if (mode == NavigationModeShared.Paused)
                await PlayerVM.ResumeBasedOnPlan();
        }

        private async Task InitPlayer()
        {
            var items = VocabulariesVM?.Vocabularies?.Select(x => new MediaItemSourceViewModel
            {
                AudioFolder = x.AudioFolder,
                AudioUrl = x.Model.AudioUrl,
                DisplayTitle = x.DisplayTitle,
                DisplaySubtitle = x.DisplaySubtitle,
                Ordinal = x.Model.Ordinal
            }).ToList();

            await PlayerVM.Init(items, VocabulariesVM?.SelectedVocabulary?.Model.AudioUrl);
        }

        public override async Task OnNavigatingFrom(object parameter, NavigationModeShared mode)
        {
            if (mode == NavigationModeShared.Back || mode == NavigationModeShared.Forward)
                await PlayerVM.UnInit();
            else if (mode == NavigationModeShared.Paused)
                await PlayerVM.PauseBasedOnPlan();
        }
    }
}
