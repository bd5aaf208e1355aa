/*
 * Holds a quiz score and turns it into HTML and plain text through I18NPortable translation keys.
 */
using GalaSoft.MvvmLight;
using I18NPortable;

namespace Quaterio.Shared.ViewModel
{
    public class QuizResultViewModel : ViewModelBase
    {
        public QuizResultViewModel()
        {
        }

        int _CorrectAnswers;
        public int CorrectAnswers
        {
            get => this._CorrectAnswers;
            set => this.Set(ref this._CorrectAnswers, value);
        }

        int _Questions;
        public int Questions
        {
            get => this._Questions;
            set => this.Set(ref this._Questions, value);
        }

        /// <summary>
        /// Both strings are computed on each read, with the correct count and then the total as
        /// format arguments. Set raises change notification only for CorrectAnswers or Questions,
        /// not for these properties.
        /// </summary>
        public string ResultHtmlified => $"QuizResultHtml".Translate(this.CorrectAnswers, this.Questions);
        public string ResultPlain => this.ToString();

        public override string ToString() => $"QuizResult".Translate(this.CorrectAnswers, this.Questions);
    }
}
