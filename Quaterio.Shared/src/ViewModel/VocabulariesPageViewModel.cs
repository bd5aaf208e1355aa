/*
 * Feeds the shared expressions page with vocabulary data: pages of words by starting character and
 * page number, plus search results cut down to their expression strings, with the vocabulary page
 * names and link handed to the base.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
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

        protected override Task<IEnumerable<string>> GetPage(string startChar, int pageNumber, int pageSize) => Api.GetVocabularies(startChar, pageNumber, pageSize);

        /// <summary>
        /// A null search result stays null rather than becoming an empty sequence.
        /// </summary>
        protected override async Task<IEnumerable<string>> SearchExpressions(string query) => (await Api.SearchVocabulary(query))?.Select(x => x.Expression);
    }
}
