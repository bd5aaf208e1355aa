/*
 * Holds a privacy policy URL given at construction, exposed as a property that raises change
 * notifications.
 */
using GalaSoft.MvvmLight;

namespace Quaterio.Shared.ViewModel.Dialogs
{
    public class PrivacyPolicyViewModel : ViewModelBase
    {
        private string _Url;
        public string Url
        {
            get { return _Url; }
            set { Set(ref _Url, value); }
        }

        public PrivacyPolicyViewModel(string url)
        {
            Url = url;
        }
    }
}
