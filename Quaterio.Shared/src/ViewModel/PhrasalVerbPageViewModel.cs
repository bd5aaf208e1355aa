/*
 * Shows one phrasal verb: a new navigation with a string link fetches the verbs matching the
 * link's value and wraps the first in a PhrasalVerbViewModel.
 */
using System.Linq;
using System.Threading.Tasks;
using Quaterio.Shared.Mvvm;
using Quaterio.Shared.Navigation;
using Quaterio.Shared.Services;

namespace Quaterio.Shared.ViewModel
{
    /// <summary>Page model for one phrasal verb, read from a "quaterio-phrasalverb://verb" link.</summary>
    public class PhrasalVerbPageViewModel : VMBase
    {
        private readonly IQuaterioApiService _api;

        private PhrasalVerbViewModel _PhrasalVerbsVM;

        public PhrasalVerbViewModel PhrasalVerbsVM { get => _PhrasalVerbsVM; set => Set(ref _PhrasalVerbsVM, value); }

        public PhrasalVerbPageViewModel(IQuaterioApiService api)
        {
            PageName = Pages.PhrasalVerb;

            _api = api;
        }

        public override async Task OnNavigatedTo(object parameter, NavigationModeShared mode)
        {
            // Back navigation or a non-string parameter keeps what is shown.
            if (mode != NavigationModeShared.New || !(parameter is string link))
                return;

            IsBusy = true;
            var verb = (await _api.GetPhrasalVerbsByVerb(ExpressionsPageViewModel.GetLinkValue(link)))?.FirstOrDefault();
            PhrasalVerbsVM = verb == null ? null : new PhrasalVerbViewModel(verb);
            IsBusy = false;
        }
    }
}
