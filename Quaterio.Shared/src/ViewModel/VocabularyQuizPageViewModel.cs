/*
 * Keeps the quiz and an array of chosen word indices that runs parallel to its sentences, and
 * rebuilds every SentenceViewModel from that array after each change. A tapped sentence opens a
 * word picker, and its choice or clear writes into the array. Checking compares each index with
 * the answer at the same position and shows a score, clearing resets every index to -1, and
 * showing answers copies the answer indices in. Setup runs only on a new navigation whose quiz has
 * both sentences and words, and until then the actions return early because Sentences is null.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Quaterio.Shared.Model;
using Quaterio.Shared.Mvvm;
using Quaterio.Shared.Navigation;
using Quaterio.Shared.Services;
using Quaterio.Shared.Tools;

namespace Quaterio.Shared.ViewModel
{
    /// <summary>
    /// Fill-the-blank quiz: a tapped sentence takes a word from the list, then the answers are
    /// checked, cleared or shown, as on the comprehension quiz page.
    /// </summary>
    public class VocabularyQuizPageViewModel : VMBase
    {
        /// <summary>
        /// Replace swaps every occurrence of this token in a sentence, so a sentence with two
        /// blanks shows the word twice.
        /// </summary>
        private const string Blank = "___";

        private readonly IPopupService _popupService;

        private VocabularyQuiz quiz;
        /// <summary>The index in quiz.Words chosen for each sentence, -1 for none.</summary>
        private int[] chosen;
        private string _Ordinal;
        private string _WordsHtmlified;
        private IList<SentenceViewModel> _Sentences;

        public string Ordinal { get => _Ordinal; set => Set(ref _Ordinal, value); }

        public string WordsHtmlified { get => _WordsHtmlified; set => Set(ref _WordsHtmlified, value); }

        public IList<SentenceViewModel> Sentences { get => _Sentences; set => Set(ref _Sentences, value); }

        public VocabularyQuizPageViewModel(IPopupService popupService)
        {
            PageName = Pages.VocabularyQuiz;

            _popupService = popupService;
        }

        /// <summary>Takes the VocabularyQuiz; going back to the page keeps the chosen words.</summary>
        public override Task OnNavigatedTo(object parameter, NavigationModeShared mode)
        {
            if (mode == NavigationModeShared.New && parameter is VocabularyQuiz q && q.Sentences != null && q.Words != null)
            {
                quiz = q;
                // One -1 per sentence keeps chosen the same length as Sentences.
                chosen = q.Sentences.Select(x => -1).ToArray();
                Ordinal = q.Ordinal.ToString();
                // Example: words "cat" and "dog" give "<b>cat</b>, <b>dog</b>".
                WordsHtmlified = string.Join(", ", q.Words.Select(x => "<b>" + x + "</b>"));
                Sentences = q.Sentences.Select(x => new SentenceViewModel()).ToList();
                UpdateSentences();
            }
            return Task.CompletedTask;
        }

        /// <summary>Writes each sentence with its chosen word in the blank and clears the marks.</summary>
        private void UpdateSentences()
        {
            for (var i = 0; i < Sentences.Count; i++)
            {
                var word = chosen[i] < 0 ? null : quiz.Words[chosen[i]];
                Sentences[i].Sentence = quiz.Sentences[i].Replace(Blank, word ?? Blank);
                Sentences[i].SentenceHtmlified = quiz.Sentences[i].Replace(Blank, word == null ? Blank : "<b>" + word + "</b>");
                // Marks are reset so that a changed word does not keep an earlier check result.
                Sentences[i].IsCorrect = false;
                Sentences[i].IsFalse = false;
            }
            // The items are edited in place, so the list property itself is announced again.
            RaisePropertyChanged(nameof(Sentences));
        }

        /// <summary>Opens the word list for the tapped sentence; its primary button clears the word.</summary>
        public void HandleSentenceItemClick(object sender, dynamic e)
        {
            int ix = e.Position;
            SelectWord(ix).FireAndForgetSafeAsync();
        }

        private async Task SelectWord(int ix)
        {
            // Guards against taps before setup and positions outside the list.
            if (Sentences == null || ix < 0 || ix >= Sentences.Count)
                return;

            var selectWord = new VocabularyQuizSelectWordViewModel(quiz.Words);
            var result = await _popupService.ShowAsync(selectWord, Strings.ChooseAWord, Strings.ClearWord, Strings.Cancel);
            // The primary button clears the word. Any other result with a selected index assigns
            // that index, and with no selection the sentence and view are left as they were.
            if (result == PopupResult.Primary)
                chosen[ix] = -1;
            else if (selectWord.SelectedIndex >= 0)
                chosen[ix] = selectWord.SelectedIndex;
            else
                return;

            UpdateSentences();
        }

        public async Task CheckAnswers()
        {
            if (Sentences == null)
                return;

            var correct = 0;
            for (var i = 0; i < Sentences.Count; i++)
            {
                // Example: chosen[2] = 3 and Answers[2] = 3 is correct. A null Answers never
                // matches, and a position past its end reads as 0.
                Sentences[i].IsCorrect = chosen[i] >= 0 && chosen[i] == quiz.Answers?.ElementAtOrDefault(i);
                // Every sentence gets exactly one of the two marks, including those with no word
                // chosen.
                Sentences[i].IsFalse = !Sentences[i].IsCorrect;
                if (Sentences[i].IsCorrect)
                    correct++;
            }

            // Example: 3 matches in 5 sentences give CorrectAnswers 3 and Questions 5.
            var result = new QuizResultViewModel { CorrectAnswers = correct, Questions = Sentences.Count };
            _popupService.ShowNotification(_popupService.IsNotificationHtmlCapable ? result.ResultHtmlified : result.ResultPlain);
        }

        public void ClearQuiz()
        {
            if (Sentences == null)
                return;

            // Resets to -1 and keeps the array length.
            chosen = chosen.Select(x => -1).ToArray();
            UpdateSentences();
        }

        public void ShowAnswers()
        {
            if (Sentences == null || quiz.Answers == null)
                return;

            // Sentences beyond the end of Answers get index 0, so they show the first word.
            chosen = chosen.Select((x, i) => quiz.Answers.ElementAtOrDefault(i)).ToArray();
            UpdateSentences();
        }
    }
}
