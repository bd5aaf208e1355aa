/*
 * Phrasal-verb form of the A–Z expression list: pages come from GetPhrasalVerbs, searches from
 * SearchPhrasalVerb, and a tapped verb opens the PhrasalVerb page.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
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

        protected override Task<IEnumerable<string>> GetPage(string startChar, int pageNumber, int pageSize) => Api.GetPhrasalVerbs(startChar, pageNumber, pageSize);

        /// <summary>
        /// Matches are reduced to their Verb text; a null result stays null.
        /// </summary>
        protected override async Task<IEnumerable<string>> SearchExpressions(string query) => (await Api.SearchPhrasalVerb(query))?.Select(x => x.Verb);
    }
}
