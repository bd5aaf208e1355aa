/*
 * Keeps a stack of live activities, with the top one treated as the current page, and navigates by
 * starting the activity mapped to a page key. Navigate records the key and parameter before
 * starting the activity. GoBack finishes the current activity. RemoveBackEntry and the clear
 * methods pop and finish activities from the top.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Quaterio.Droid.Activities;
using Quaterio.Shared.Navigation;

namespace Quaterio.Droid.Navigation
{
    public class NavigationServiceEx : INavigationServiceEx
    {
        public Stack<Activity> BackStack { get; } = new Stack<Activity>();

        public bool IsBackNavigated { get; set; }
        public bool IsForwardNavigated { get; set; }
        public object CurrentPageParam { get; set; }
        public string CurrentPageKey { get; set; }

        public bool CanGoBack()
        {
            // More than one entry means an activity sits below the current one to return to.
            return BackStack.Count > 1;
        }

        public void ClearNavigationHistory()
        {
            // int.MaxValue is clamped to the stack size, so every entry is popped and finished.
            RemoveBackEntry(int.MaxValue);
        }

        public void ClearNavigationHistoryButFirstPage()
        {
            // Pops all but the bottom entry; on an empty stack this passes -1, which removes
            // nothing.
            RemoveBackEntry(BackStack.Count - 1);
        }

        public Type GetCurrentPageType()
        {
            throw new NotSupportedException();
        }

        public void GoBack()
        {
            IsBackNavigated = true;
            IsForwardNavigated = false;

            AndroidApp.Instance.CurrentActivity?.Finish();
        }

        public void Navigate(string pageKey, object parameter = null)
        {
            // Navigating to the key already shown does nothing, but only once the stack holds an
            // entry.
            if(BackStack.Count > 0 && CurrentPageKey == pageKey)
            {
                // already active.
                return;
            }

            IsForwardNavigated = true;

            CurrentPageKey = pageKey;
            CurrentPageParam = parameter;

            // An unknown key still updates the current key and parameter but starts no activity.
            if(Pages.PageKeys.ContainsKey(pageKey))
            {
                var intent = new Intent(Android.App.Application.Context, Pages.PageKeys[pageKey]);
                // NewTask is required because the activity is started from the application context
                // rather than from an activity.
                intent.AddFlags(ActivityFlags.NewTask);
                Android.App.Application.Context.StartActivity(intent);
            }
        }

        public void ActivateCurrentPage()
        {
            if(BackStack.Count == 0)
            {
                var splashIntent = new Intent(Android.App.Application.Context, typeof(SplashActivity));
                splashIntent.AddFlags(ActivityFlags.NewTask);
                Android.App.Application.Context.StartActivity(splashIntent);
            }
            else
            {
                Activity activity = BackStack.Peek();
                Intent intent = new Intent(activity, activity.GetType());
                // ReorderToFront brings the existing instance of this activity class to the front
                // instead of creating another.
                intent.SetFlags(ActivityFlags.ReorderToFront);
                activity.StartActivity(intent);
            }
        }

        public void RefreshCurrentPage()
        {
        }

        public void RemoveBackEntry(int entries = 1)
        {
            // Example: with 3 entries and entries = 1, numToRemove is 1 and firstToRemove is 1, so
            // the loop runs only for i = 2 and pops one activity. numToRemove never exceeds Count,
            // so Pop never runs on an empty stack.
            var numToRemove = Math.Min(entries, BackStack.Count);
            var firstToRemove = BackStack.Count - 1 - numToRemove;

            for (var i = BackStack.Count - 1; i > firstToRemove; i--)
                BackStack.Pop()?.Finish();
        }

        public void ResetPageCache()
        {
        }
    }
}
