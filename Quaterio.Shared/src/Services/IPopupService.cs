/*
 * Contract for modal popups that resolve to a PopupResult, plus short text notifications.
 */
using System;
using System.Threading.Tasks;

namespace Quaterio.Shared.Services
{
    /// <summary>
    /// None is zero and so is the enum default value.
    /// </summary>
    public enum PopupResult
    {
        None = 0,
        Primary = 1,
        Secondary = 2,
        Tertiary = 3
    }

    public interface IPopupService
    {
        Task<PopupResult> ShowAsync(object content, string title, string primaryButtonLabel, string secondaryButtonLabel = null, Func<bool> preventClosing = null);
        void Hide();

        void ShowNotification(string text);
        /// <summary>
        /// Callers can read this flag before ShowNotification; it is the only property on the
        /// interface.
        /// </summary>
        bool IsNotificationHtmlCapable { get; }
    }
}
