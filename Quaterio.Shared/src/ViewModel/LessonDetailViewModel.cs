/*
 * Wraps a LessonDetail model with a bindable IsSelected flag; the model is fixed at construction,
 * and only the selection raises change notifications.
 */
using GalaSoft.MvvmLight;
using Quaterio.Shared.Model;

namespace Quaterio.Shared.ViewModel
{
    public class LessonDetailViewModel : ViewModelBase
    {
        public LessonDetail Model { get; }
        bool _IsSelected;
        public bool IsSelected
        {
            get { return _IsSelected; }
            set { Set(ref _IsSelected, value); }
        }

        public LessonDetailViewModel(LessonDetail model)
        {
            Model = model;
        }
    }
}
