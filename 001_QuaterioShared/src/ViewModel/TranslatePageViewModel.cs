using Quaterio.Shared.Mvvm;
using Quaterio.Shared.Navigation;

namespace Quaterio.Shared.ViewModel
{
    /// <summary>The translate page; nothing reads more of it yet.</summary>
    public class TranslatePageViewModel : VMBase
    {
        public TranslatePageViewModel()
        {
            PageName = Pages.Translate;
        }
    }
}
