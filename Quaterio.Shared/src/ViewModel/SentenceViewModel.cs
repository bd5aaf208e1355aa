/*
 * Holds one sentence, its HTML form and two marking flags for binding, each raising change
 * notifications through the base class's Set.
 */
using Quaterio.Shared.Mvvm;

namespace Quaterio.Shared.ViewModel
{
    public class SentenceViewModel : VMBase
    {
        public string Sentence
        {
            get { return _Sentence; }
            set { Set(ref _Sentence, value); }
        }
        private string _Sentence;

        public string SentenceHtmlified
        {
            get { return _SentenceHtmlified; }
            set { Set(ref _SentenceHtmlified, value); }
        }
        private string _SentenceHtmlified;

        /// <summary>
        /// IsCorrect and IsFalse are set separately, so both can be false, for example while a
        /// sentence is still unmarked.
        /// </summary>
        public bool IsCorrect
        {
            get { return _IsCorrect; }
            set { Set(ref _IsCorrect, value); }
        }
        private bool _IsCorrect;

        public bool IsFalse
        {
            get { return _IsFalse; }
            set { Set(ref _IsFalse, value); }
        }
        private bool _IsFalse;

        /// <summary>
        /// Lists that show items without a template display the raw sentence, or nothing while
        /// Sentence is null.
        /// </summary>
        public override string ToString() => Sentence;
    }

}
