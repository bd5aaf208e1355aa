/*
 * Asks the user, through a yes/no popup, whether an external link may be opened, and returns the
 * answer as a bool.
 */
using System.Threading.Tasks;
using Quaterio.Shared.Model;
using Quaterio.Shared.Services;
using Quaterio.Shared.Strings;

namespace Quaterio.Droid.Services.Peltador
{
    public class PeltaDorExternalLinkVisitService : IExternalLinkVisitService
    {
        private readonly IPopupService _popupService;

        public PeltaDorExternalLinkVisitService(IPopupService popupService)
        {
            _popupService = popupService;
        }

        public async Task<bool> GetUserApprovalForVisitingExternalLink()
        {
            var result = await _popupService.ShowAsync(QuaterioStrings.VisitExternalLinks, QuaterioStrings.ExternalLink, QuaterioStrings.Yes, QuaterioStrings.No);
            // Only the primary (yes) button counts as approval; the secondary button or a
            // cancelled popup give false.
            return result == PopupResult.Primary;
        }
    }
}
