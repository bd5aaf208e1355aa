/*
 * Contract for resolving a Dialogue from a string navigation parameter and opening it, either from
 * a resolved Dialogue or from the parameter directly.
 */
using System.Threading.Tasks;
using Quaterio.Shared.Model;

namespace Quaterio.Shared.Services
{
    public interface IDialogueService
    {
        Task<Dialogue> GetDialogueByNavigationParameter(string data);

        Task Open(Dialogue dialogue);

        Task OpenDialogueByNavigationParameter(string navigationParameter);
    }
}
