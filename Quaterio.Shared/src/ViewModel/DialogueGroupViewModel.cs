/*
 * Presents one dialogue group as a list item with a title, a video flag and a command that opens
 * the group page, passing the model as the navigation parameter. The navigation service is fetched
 * from the SimpleIoc default container in the constructor. It therefore has to be registered
 * before any instance is created.
 */
using Quaterio.Shared.Model;
using Quaterio.Shared.Mvvm;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using System.Windows.Input;
using Quaterio.Shared.Navigation;
using GalaSoft.MvvmLight.Ioc;
using Quaterio.Shared.Services;
using Quaterio.Shared.Tools;

namespace Quaterio.Shared.ViewModel
{
    public class DialogueGroupViewModel : VMBase
    {
        private readonly INavigationServiceEx _navigationService;
        private string _Title;
        private bool _IsVideoAvailable;
        private ICommand _OpenCommand;

        public DialogueGroup Model { get; private set; }
        public LessonGroup LessonGroup { get; private set; }

        public string Title
        {
            get { return _Title; }
            set { Set(ref _Title, value); }
        }

        public bool IsVideoAvailable
        {
            get { return _IsVideoAvailable; }
            set { Set(ref _IsVideoAvailable, value); }
        }

        public ICommand OpenCommand => _OpenCommand ?? (_OpenCommand = new RelayCommand(() => Open()));

        private void Open()
        {
            _navigationService.Navigate(Pages.Group, Model);
        }


        public DialogueGroupViewModel(DialogueGroup model)
        {
            _navigationService = GalaSoft.MvvmLight.Ioc.SimpleIoc.Default.GetInstance<INavigationServiceEx>();
            Model = model;
            Title = model.Title;
            // The video flag depends only on the group key lying in the range 1301 to 1501,
            // inclusive. For example, key 1400 is flagged and key 1502 is not.
            if(Model != null && Model.GroupKey >= 1301 && Model.GroupKey <= 1501)
            {
                IsVideoAvailable = true;
            }
        }

        /// <summary>
        /// Converts the lesson group for the main constructor and then keeps the original.
        /// LessonGroup is set only on this path.
        /// </summary>
        public DialogueGroupViewModel(LessonGroup lessonGroup) : this(lessonGroup.ToDialogueGroup())
        {
            LessonGroup = lessonGroup;
        }
    }
}
