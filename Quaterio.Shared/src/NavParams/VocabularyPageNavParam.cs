/*
 * Parameter for the vocabulary page: the vocabularies to list and the selected one.
 */
using System.Collections.Generic;
using Quaterio.Shared.Model;

namespace Quaterio.Shared.NavParams
{
    public class VocabularyPageNavParam
    {
        public IEnumerable<Vocabulary> Vocabularies { get; set; }
        public string SelectedVocabulary { get; set; }
    }
}
