/*
 * Holds the details text and the contact name and email for a report popup. Each setter goes
 * through MvvmLight's Set, which assigns the field and raises PropertyChanged only when the new
 * value differs from the stored one.
 */
using Quaterio.Shared.Messages;
using Quaterio.Shared.Model;
using Quaterio.Shared.Mvvm;
using Quaterio.Shared.Navigation;
using Quaterio.Shared.Services;
using Quaterio.Shared.Tools;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;
using GalaSoft.MvvmLight.Messaging;
using I18NPortable;
using static Quaterio.Shared.Navigation.Pages;
using static Quaterio.Shared.Services.ContentFolders;

namespace Quaterio.Shared.ViewModel.Dialogs
{
    public class ReportViewModel : PopupVMBase
    {
        private string _Details;
        public string Details
        {
            get { return _Details; }
            set { Set(ref _Details, value); }
        }

        private string _ContactName;
        public string ContactName
        {
            get { return _ContactName; }
            set { Set(ref _ContactName, value); }
        }

        private string _ContactEmail;
        public string ContactEmail
        {
            get { return _ContactEmail; }
            set { Set(ref _ContactEmail, value); }
        }

        /// <summary>
        /// Takes no arguments, so all three values start null until something assigns them.
        /// </summary>
        public ReportViewModel()
        {
        }
          
    }
}
