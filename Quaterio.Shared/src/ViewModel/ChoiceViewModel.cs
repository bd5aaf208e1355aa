/*
 * Wraps one Choice model with three bindable flags that raise change notifications through Set.
 * IsChecked holds the user's selection, while the quiz page sets IsCorrect and IsFalse as marks
 * when it checks answers.
 */
using Quaterio.Shared.Model;
using Quaterio.Shared.Mvvm;
using GalaSoft.MvvmLight;

namespace Quaterio.Shared.ViewModel
{
    public class ChoiceViewModel : VMBase
    {
        private bool _IsChecked;
        private bool _IsCorrect;
        private bool _IsFalse;

        public Choice Model { get; private set; }


        public bool IsChecked
        {
            get { return _IsChecked; }
            set { Set(ref _IsChecked, value); }
        }

        /// <summary>
        /// After a check, at most one of IsCorrect and IsFalse is true for a choice.
        /// </summary>
        public bool IsCorrect
        {
            get { return _IsCorrect; }
            set { Set(ref _IsCorrect, value); }
        }

        public bool IsFalse
        {
            get { return _IsFalse; }
            set { Set(ref _IsFalse, value); }
        }

        public ChoiceViewModel(Choice model)
        {
            Model = model;
        }
    }
}
