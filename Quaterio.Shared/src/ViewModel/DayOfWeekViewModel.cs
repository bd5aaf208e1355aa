/*
 * Pairs a DayOfWeek with a display name and a checkable flag that notifies through MvvmLight's
 * ViewModelBase Set.
 */
using System;
using GalaSoft.MvvmLight;

namespace Quaterio.Shared.ViewModel
{
    public class DayOfWeekViewModel : ViewModelBase
    {
        private bool _IsChecked;

        public string DisplayName { get; set; }

        public DayOfWeek Day { get; set; }

        public bool IsChecked
        {
            get =>_IsChecked;
            set => Set(ref _IsChecked,value);
        }
    }
}
