/*
 * Page navigation driven by the shared code; BaseActivity reads the back flag and the page
 * parameter on resume, then clears both flags and sets the current page key.
 */
using System;

namespace Quaterio.Shared.Navigation
{
    public interface INavigationServiceEx
    {
        bool IsBackNavigated { get; set; }
        bool IsForwardNavigated { get; set; }
        object CurrentPageParam { get; set; }
        string CurrentPageKey { get; set; }
        bool CanGoBack();
        void ClearNavigationHistory();
        void ClearNavigationHistoryButFirstPage();
        Type GetCurrentPageType();
        void GoBack();
        void Navigate(string pageKey, object parameter = null);
        void ActivateCurrentPage();
        void RefreshCurrentPage();
        void RemoveBackEntry(int entries = 1);
        void ResetPageCache();
    }
}
