/*
 * Approves every external link visit at once, without asking, by returning an already completed
 * true task.
 */
using System.Threading.Tasks;

namespace Quaterio.Shared.Services
{
    public class ExternalLinkVisitService : IExternalLinkVisitService
    {
        public Task<bool> GetUserApprovalForVisitingExternalLink()
        {
            return Task.FromResult(true);
        }
    }
}
