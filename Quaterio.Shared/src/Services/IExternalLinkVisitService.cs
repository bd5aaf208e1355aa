/*
 * Contract that returns, asynchronously, whether the user approves visiting an external link.
 */
using System.Threading.Tasks;

namespace Quaterio.Shared.Services
{
    public interface IExternalLinkVisitService
    {
        Task<bool> GetUserApprovalForVisitingExternalLink();
    }
}
