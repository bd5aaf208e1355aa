/*
 * Loads a comprehension or video quiz when the page is navigated to and exposes it as a list of
 * QuestionViewModel items for binding. OnNavigatedTo must run first, because it fills Questions
 * from the API, and it does so only on new navigation. The three commands then work on that list.
 * CheckAnswers marks each choice against the model's answer indexes, counts the fully correct
 * questions and shows the score through the popup service. ShowAnswers ticks the choices at the
 * answer positions, and ClearQuiz resets every flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Quaterio.Shared.Model;
using Quaterio.Shared.Mvvm;
using Quaterio.Shared.Navigation;
using Quaterio.Shared.Services;
using Quaterio.Shared.Tools;
using GalaSoft.MvvmLight.Command;

namespace Quaterio.Shared.ViewModel
{
    public class ComprehensionQuizPageViewModel : VMBase
    {
        private readonly IQuaterioApiService _api;
        private readonly IPopupService _popupService;

        private ComprehensionQuiz comprehensionQuiz;
        private ICommand _CheckAnswersCommand;
        private ICommand _ClearQuizCommand;
        private ICommand _ShowAnswersCommand;
        private IList<QuestionViewModel> _Questions;
        private string _Ordinal;

        public IList<QuestionViewModel> Questions
        {
            get { return _Questions; }
            set { Set(ref _Questions, value); }
        }



        public string Ordinal
        {
            get => _Ordinal;
            set => Set(ref _Ordinal, value);
        }

        #region Commands
        /// <summary>
        /// Each command is created on first read and then cached, so bindings get the same
        /// instance. CheckAnswers runs fire-and-forget because RelayCommand takes a synchronous
        /// action.
        /// </summary>
        public ICommand CheckAnswersCommand
             => _CheckAnswersCommand ?? (_CheckAnswersCommand = new RelayCommand(() =>
                    CheckAnswers().FireAndForgetSafeAsync()));

        public ICommand ClearQuizCommand
            => _ClearQuizCommand ?? (_ClearQuizCommand = new RelayCommand(() =>
                    ClearQuiz()));

        public ICommand ShowAnswersCommand
            => _ShowAnswersCommand ?? (_ShowAnswersCommand = new RelayCommand(() =>
                    ShowAnswers()));

        #endregion

        public ComprehensionQuizPageViewModel(IQuaterioApiService api, IPopupService popupService)
        {
            this._api = api;
            this._popupService = popupService;
            PageName = Pages.ComprehensionQuiz;
        }



        public override async Task OnNavigatedTo(object parameter, NavigationModeShared mode)
        {
            var ordinal = 0;
            var key = 0;
            string quizId = null;
            var isVideo = false;
            // A parameter that isn't an IHasQuiz leaves key and ordinal at 0 and quizId null, and
            // the API is still called with these defaults.
            var hasQuiz = parameter as IHasQuiz;
            if (hasQuiz != null)
            {
                ordinal = hasQuiz.Ordinal;
                key = hasQuiz.QuizKey;
                quizId = hasQuiz.QuizId;
                isVideo = hasQuiz.IsVideo;
            }
            // Back and other navigation modes skip the fetch, so the questions loaded earlier keep
            // their checked state.
            if (mode == NavigationModeShared.New)
            {
                Ordinal = ordinal.ToString();
                if (isVideo)
                {
                    // Only video quizzes pass the quiz id. Both calls pass false as the last
                    // argument.
                    this.comprehensionQuiz = await _api.GetVideoQuiz(key, ordinal, quizId, false);
                }
                else
                {
                    this.comprehensionQuiz = await _api.GetComprehensionQuiz(key, ordinal, false);
                }
                // A null quiz or question list leaves Questions as it was.
                if (this.comprehensionQuiz != null && this.comprehensionQuiz.Questions != null)
                {
                    Questions = this.comprehensionQuiz.Questions.Select(x => new QuestionViewModel(x)).ToList();
                }
            }
        }

        public async Task CheckAnswers()
        {
            var correctQuestions = 0;

            if (Questions == null)
            {
                return;
            }

            foreach (var q in Questions)
            {
                // A question with a missing model, answers or choices ends the whole check with no
                // popup. Questions before it stay marked and the rest stay untouched.
                if (q.Model == null)
                {
                    return;
                }

                if (q.Model.Answers == null)
                {
                    return;
                }

                if (q.Choices == null)
                {
                    return;
                }
                var correctChoices = 0;
                var falseChoices = 0;

                foreach (ChoiceViewModel c in q.Choices)
                {
                    // Flags are reset first so marks from an earlier check don't linger.
                    c.IsCorrect = false;
                    c.IsFalse = false;
                    // A choice is matched by its Index. An answer choice that is checked counts as
                    // correct, and one left unchecked counts as false. An extra checked choice
                    // counts as false, and an unchecked non-answer counts as nothing.
                    if (q.Model.Answers.Contains(c.Model.Index))
                    {
                        if (c.IsChecked)
                        {
                            c.IsCorrect = true;
                            correctChoices++;
                            continue;
                        }
                        c.IsFalse = true;
                        falseChoices++;
                        continue;
                    }
                    if (! c.IsChecked)
                    {
                        continue;
                    }
                    c.IsFalse = true;
                    falseChoices++;
                }

                // A question scores only if every answer got a checked choice and nothing was
                // false. For example, with answers {0,2}, checking 0 and 2 gives 2 correct and 0
                // false, so the question counts. Also checking 1 adds a false, so it no longer
                // counts.
                if (correctChoices == q.Model.Answers.Length && falseChoices == 0)
                {
                    correctQuestions++;
                }
            }

            // The total is Questions.Count, so the result reads as fully correct questions out of
            // all questions.
            var resultStatistics = new QuizResultViewModel()
            {
                CorrectAnswers = correctQuestions,
                Questions = Questions.Count,
            };

            // Picks the HTML or the plain result text depending on what the popup can render.
            _popupService.ShowNotification(_popupService.IsNotificationHtmlCapable ? resultStatistics.ResultHtmlified : resultStatistics.ResultPlain);
        }

        public void ClearQuiz()
        {
            if (Questions == null)
            {
                return;
            }

            foreach (var q in Questions)
            {
                if (q.Choices == null)
                {
                    // A question with no choices stops the reset at that point, leaving later
                    // questions unchanged.
                    return;
                }

                foreach (ChoiceViewModel c in q.Choices)
                {
                    c.IsCorrect = false;
                    c.IsFalse = false;
                    c.IsChecked = false;
                }
            }
        }

        public void ShowAnswers()
        {
            if (Questions == null)
            {
                return;
            }

            foreach (var q in Questions)
            {
                if (q.Model == null)
                {
                    return;
                }

                if (q.Model.Answers == null)
                {
                    return;
                }

                if (q.Choices == null)
                {
                    return;
                }

                // All flags are cleared first, so only answer choices end up checked. IsCorrect
                // and IsFalse stay off, so the answers appear as selections rather than marks.
                foreach (ChoiceViewModel c in q.Choices)
                {
                    c.IsCorrect = false;
                    c.IsFalse = false;
                    c.IsChecked = false;
                }

                foreach (int i in q.Model.Answers)
                {
                    // Answer values are used here as positions in Choices, whereas CheckAnswers
                    // compares them with each choice's Model.Index. Values past the end of the
                    // list are skipped.
                    if (i < q.Choices.Count)
                    {
                        q.Choices[i].IsChecked = true;
                    }
                }
            }
        }
    }
}
