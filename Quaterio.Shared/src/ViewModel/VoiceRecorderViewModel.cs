/*
 * Tracks how many free voice recordings a non-pro user has left, using counts read from and
 * written to the settings service. Pro users are always allowed through, and only an analytics
 * event is sent for them. For free users, running out sends them to the purchase page. Each
 * recording use is counted down and saved.
 */
using Quaterio.Shared.Mvvm;
using GalaSoft.MvvmLight.Ioc;
using Quaterio.Shared.Services;
using System.Threading.Tasks;
using Quaterio.Shared.Navigation;
using static Quaterio.Shared.Navigation.Pages;

namespace Quaterio.Shared.ViewModel
{
    public class VoiceRecorderViewModel : PopupVMBase
    {
        private readonly IGAnalyticsService _gAnalyticsService;
        private readonly INavigationServiceEx _navigationService;
        private readonly ISettingsService _settings;        

        /// <summary>
        /// Fixed at construction and decides every branch in the methods below.
        /// </summary>
        public bool IsPro { get; private set; }

        private int _FreeCountLeft;
        public int FreeCountLeft
        {
            get { return _FreeCountLeft; }
            set
            {
                Set(ref _FreeCountLeft, value);
            }
        }

        public VoiceRecorderViewModel(
            bool isPro
            )
        {
            _navigationService = SimpleIoc.Default.GetInstance<INavigationServiceEx>();
            _gAnalyticsService = SimpleIoc.Default.GetInstance<IGAnalyticsService>();            
            _settings = SimpleIoc.Default.GetInstance<ISettingsService>();

            IsPro = isPro;
        }

        public async Task Init()
        {
            // Pro users never load a count, so FreeCountLeft stays 0 for them.
            if (!IsPro)
                FreeCountLeft = await _settings.GetFreeVoiceRecordingCountLeft();
        }

        public async Task<bool> CheckFreeCountLeft()
        {
            if(IsPro)
                return true;

            // Re-read from settings rather than trusted from memory. Example: a stored 0 opens
            // Purchase and returns false, while a stored 1 returns true.
            FreeCountLeft = await _settings.GetFreeVoiceRecordingCountLeft();
            if (FreeCountLeft < 1)
            {
                _navigationService.Navigate(Purchase, null);
                return false;
            }
            return true;
        }

        public async Task DecreaseFreeCountLeft()
        {
            if(!IsPro)
            {
                // Reports the count before it is decremented, then saves the lower value. Example:
                // 3 is sent as "3" and 2 is stored. It works from the in-memory count, so Init or
                // CheckFreeCountLeft must have loaded it first.
                _gAnalyticsService.SendEvent("VoiceRecording", "FREE", FreeCountLeft.ToString(), 0L);
                FreeCountLeft--;
                await _settings.SetFreeVoiceRecordingCountLeft(FreeCountLeft);
            }
            else
            {
                _gAnalyticsService.SendEvent("VoiceRecording", "PAID", "", 0L);
            }
        }

    }
}
