/*
 * Carries the outcome of a voice recognition attempt for a popup: success and exact-match flags,
 * the recognized and original text, a confidence string and a title. It has no logic of its own.
 * Each setter uses MvvmLight's Set, so PropertyChanged is raised only when a value actually
 * changes.
 */
using Quaterio.Shared.Mvvm;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Views;

namespace Quaterio.Shared.ViewModel
{
    public class VoiceRecognitionResultViewModel : PopupVMBase
    {
        private bool _IsSuccessful;
        public bool IsSuccessful
        {
            get { return _IsSuccessful; }
            set
            {
                Set(ref _IsSuccessful, value);
            }
        }

        private bool _IsExactMatch;
        public bool IsExactMatch
        {
            get { return _IsExactMatch; }
            set
            {
                Set(ref _IsExactMatch, value);
            }
        }

        private string _ResultText;
        public string ResultText
        {
            get { return _ResultText; }
            set { Set(ref _ResultText, value); }
        }

        private string _OriginalText;
        public string OriginalText
        {
            get { return _OriginalText; }
            set { Set(ref _OriginalText, value); }
        }

        private string _Confidence;
        public string Confidence
        {
            get { return _Confidence; }
            set { Set(ref _Confidence, value); }
        }

        private string _Title;
        public string Title
        {
            get { return _Title; }
            set { Set(ref _Title, value); }
        }

        /// <summary>
        /// Takes no arguments: the flags start false and the strings null until a caller fills them
        /// in.
        /// </summary>
        public VoiceRecognitionResultViewModel()
        {
        }
    }
}
