using System.Collections.Generic;
using GalaSoft.MvvmLight.Ioc;
using Quaterio.Shared.Mvvm;
using Quaterio.Shared.Services;

namespace Quaterio.Shared.ViewModel
{
    /// <summary>Popup content listing the quiz words; tapping one picks it and closes the popup.</summary>
    public class VocabularyQuizSelectWordViewModel : PopupVMBase
    {
        private readonly IPopupService _popupService;

        public IEnumerable<string> Words { get; }

        /// <summary>The index in Words of the word tapped, -1 while none is.</summary>
        public int SelectedIndex { get; private set; } = -1;

        public VocabularyQuizSelectWordViewModel(IEnumerable<string> words)
        {
            _popupService = SimpleIoc.Default.GetInstance<IPopupService>();
            Words = words;
        }

        public void HandleWordItemClick(object sender, dynamic e)
        {
            SelectedIndex = e.Position;
            _popupService.Hide();
        }
    }
}
