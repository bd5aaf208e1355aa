/*
 * Empty view model that derives from VMBase and sets no state.
 */
using Quaterio.Shared.Mvvm;

namespace Quaterio.Shared.ViewModel
{
    public class AdViewModel : VMBase
    {
        public AdViewModel()
        {
        }
    }
}
