/*
 * Holds the vocabulary list and the shown word as bindable properties, each set through Set so
 * bindings are told of changes; the vocabulary page fills both at once.
 */
using System.Collections.Generic;
using Quaterio.Shared.Mvvm;

namespace Quaterio.Shared.ViewModel
{
    /// <summary>The words of the vocabulary page and the one shown.</summary>
    public class VocabulariesViewModel : VMBase
    {
        private IEnumerable<VocabularyViewModel> _Vocabularies;
        private VocabularyViewModel _SelectedVocabulary;

        public IEnumerable<VocabularyViewModel> Vocabularies { get => _Vocabularies; set => Set(ref _Vocabularies, value); }

        public VocabularyViewModel SelectedVocabulary { get => _SelectedVocabulary; set => Set(ref _SelectedVocabulary, value); }
    }
}
