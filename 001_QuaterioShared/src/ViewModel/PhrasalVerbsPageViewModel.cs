using Quaterio.Shared.Navigation;
using Quaterio.Shared.Services;

namespace Quaterio.Shared.ViewModel
{
    public class PhrasalVerbsPageViewModel : ExpressionsPageViewModel
    {
        public PhrasalVerbsPageViewModel(INavigationServiceEx navigationService, IQuaterioApiService api)
            : base(Pages.PhrasalVerbs, Pages.PhrasalVerb, PhrasalVerbLink, navigationService, api)
        {
        }
    }
}
