/*
 * Single async Initialize method that a view model can implement.
 */
using System.Threading.Tasks;

namespace Quaterio.Shared.ViewModel
{
    public interface IInitializable
    {
        Task Initialize();
    }
}
