/*
 * Pairs a display name and a color with a selection flag, and notifies the view only when the
 * selection changes. The name and color raise no change notifications.
 */
using GalaSoft.MvvmLight;
using System.Drawing;

namespace Quaterio.Shared.ViewModel
{
    public class BubbleColor : ViewModelBase
    {
        #region IsSelected

        public bool IsSelected
        {
            get { return _IsSelected; }
            set { Set(ref _IsSelected , value); }
        }
        private bool _IsSelected;

        #endregion

        public string DisplayName { get; set; }

        public Color Color { get; set; }
    }
}
