using System.Threading.Tasks;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Ioc;
using Quaterio.Shared.Strings;

namespace Quaterio.Shared.Mvvm
{
    /// <summary>
    /// Base of every page and item view model: the page key, the busy flag, the bindable strings and
    /// the navigation hooks the navigation layer calls.
    /// </summary>
    public class VMBase : ViewModelBase
    {
        private BindableQuaterioStrings _strings;

        /// <summary>The registered instance, so that a locale change refreshes every bound screen.</summary>
        public BindableQuaterioStrings Strings => _strings ?? (_strings = SimpleIoc.Default.IsRegistered<BindableQuaterioStrings>()
            ? SimpleIoc.Default.GetInstance<BindableQuaterioStrings>()
            : new BindableQuaterioStrings());

        public string PageName { get; set; }

        private bool _IsBusy;
        public bool IsBusy
        {
            get => _IsBusy;
            set => Set(ref _IsBusy, value);
        }

        private bool _CanGoBack;
        public bool CanGoBack
        {
            get => _CanGoBack;
            set => Set(ref _CanGoBack, value);
        }

        public virtual Task OnNavigatedTo(object parameter, NavigationModeShared mode) => Task.CompletedTask;

        public virtual Task OnNavigatingFrom(object parameter, NavigationModeShared mode) => Task.CompletedTask;

        /// <summary>False keeps the user on the page when back is pressed.</summary>
        public virtual bool AllowGoBack() => true;
    }
}
