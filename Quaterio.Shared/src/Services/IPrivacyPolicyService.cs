/*
 * Contract for a privacy policy: whether one exists, whether to show it on first run, and showing
 * it with or without requesting acknowledgement.
 */
using System.Threading.Tasks;

namespace Quaterio.Shared.Services
{
    public interface IPrivacyPolicyService
    {
        bool HasPrivacyPolicy { get; }

        Task<bool> ShouldShowPrivacyPolicyForFirstTime();

        Task ShowPrivacyPolicy(bool askForAcknowledge);
    }
}
