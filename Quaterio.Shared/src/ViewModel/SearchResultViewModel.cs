/*
 * Popup view model that lists dialogues and opens the selected one through IDialogueService.
 */
using System.Collections.Generic;
using Quaterio.Shared.Model;
using Quaterio.Shared.Mvvm;
using Quaterio.Shared.Services;
using Quaterio.Shared.Strings;
using Quaterio.Shared.Tools;
using GalaSoft.MvvmLight.Ioc;

namespace Quaterio.Shared.ViewModel
{
    public class SearchResultViewModel : PopupVMBase
    {
        IEnumerable<DialogueViewModel> _SearchResults;
        public IEnumerable<DialogueViewModel> SearchResults
        {
            get => this._SearchResults;
            set => this.Set(ref this._SearchResults, value);
        }

        DialogueViewModel _SelectedDialogue;
        public DialogueViewModel SelectedDialogue
        {
            get => this._SelectedDialogue;
            // The setter calls Open on every assignment, including null or an unchanged value,
            // because the call does not depend on Set. The service is resolved from SimpleIoc on
            // each call, and the open is not awaited.
            set
            {
                this.Set(ref this._SelectedDialogue, value);

                var service = SimpleIoc.Default.GetInstance<IDialogueService>();
                service.Open(this._SelectedDialogue?.Model).FireAndForgetSafeAsync();
            }
        }
    }
}
