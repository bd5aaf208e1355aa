using Quaterio.Shared.Navigation;
using Quaterio.Shared.Services;

namespace Quaterio.Shared.ViewModel
{
    public class VocabulariesPageViewModel : ExpressionsPageViewModel
    {
        public VocabulariesPageViewModel(INavigationServiceEx navigationService, IQuaterioApiService api)
            : base(Pages.Vocabularies, Pages.Vocabulary, VocabularyLink, navigationService, api)
        {
        }
    }
}
