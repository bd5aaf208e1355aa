/*
 * Shows Android alert dialogs and exposes the user's button choice as a task. Each ShowAsync
 * pushes a completion source onto a stack and returns its task. The button handlers, the cancel
 * handler and Hide each pop the top source and complete it, so results pair with dialogs in
 * last-in, first-out order. Non-string content is inflated from a layout resource found by type
 * name and bound to the content object. Toasts take a separate path that does not touch the stack.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Views;
using Codon.UI.Data;
using Quaterio.Shared.Services;
using Quaterio.Shared.Tools;
using Quaterio.Shared.ViewModel;
using Plugin.CurrentActivity;

namespace Quaterio.Droid.Services
{
    public class PopupService : IPopupService
    {
        private static SemaphoreSlim _semaphore;
        /// <summary>
        /// Holds only the most recently created dialog, which is the one Hide dismisses.
        /// </summary>
        private AlertDialog alert;
        private readonly XmlBindingApplicator bindingApplicator = new XmlBindingApplicator();
        /// <summary>
        /// Pending results, newest on top; whichever handler fires pops the top entry, not
        /// necessarily the entry pushed for its own dialog.
        /// </summary>
        private System.Collections.Generic.Stack<TaskCompletionSource<PopupResult>> _taskCompletionSources;

        public bool IsNotificationHtmlCapable
        {
            get { return false; }
        }

        public PopupService()
        {
            _semaphore = new SemaphoreSlim(1);
            _taskCompletionSources = new System.Collections.Generic.Stack<TaskCompletionSource<PopupResult>>();
        }

        public Task<PopupResult> ShowAsync(object content, string title, string primaryButtonLabel, string secondaryButtonLabel = null, Func<bool> preventClosing = null)
        {
            _semaphore.WaitAsync();

            _taskCompletionSources.Push(new TaskCompletionSource<PopupResult>());

            AlertDialog.Builder dialogBuilder = new AlertDialog.Builder(AndroidApp.Instance.CurrentActivity, Resource.Style.AppDialogTheme);
            alert = dialogBuilder.Create();

            alert.SetTitle(title);

            if (content != null)
            {
                if (content is string)
                {
                    alert.SetMessage(content.ToString());
                }
                else
                {
                    LayoutInflater inflater = AndroidApp.Instance.CurrentActivity.LayoutInflater;
                    string type = content.GetType().Name;
                    // Finds the layout by naming convention: content of type X needs a
                    // Resource.Layout field named XTemplate, so every non-string content type
                    // passed here needs a matching layout.
                    int layoutId = (int)typeof(Resource.Layout).GetField(type + "Template").GetValue(0);
                    View contentView = inflater.Inflate(layoutId, null);

                    // Binds the inflated view to the content object using the bindings declared
                    // for that layout.
                    bindingApplicator.ApplyBindings(contentView, content, layoutId);

                    alert.SetView(contentView);

                    if (content is IInitializable initializableContent)
                    {
                        // Initialization is not awaited, so the dialog is shown before it
                        // finishes.
                        initializableContent.Initialize().FireAndForgetSafeAsync();
                    }
                }

            }

            // Labels are upper-cased; a null primary label stays null through the ?. call.
            alert.SetButton(primaryButtonLabel?.ToUpper(), (c, ev) =>
            {
                var taskCompletionSource = _taskCompletionSources.Pop();
                taskCompletionSource.TrySetResult(PopupResult.Primary);
            });

            // Without a secondary label the dialog has a single button.
            if (secondaryButtonLabel != null)
            {
                alert.SetButton2(secondaryButtonLabel.ToUpper(), (c, ev) =>
                {
                    var taskCompletionSource = _taskCompletionSources.Pop();
                    taskCompletionSource.TrySetResult(PopupResult.Secondary);
                });
            }

            // Cancelling the dialog, for example with the back button, completes the task with
            // None.
            alert.CancelEvent += (sender, args) =>
            {
                var taskCompletionSource = _taskCompletionSources.Pop();
                taskCompletionSource.TrySetResult(PopupResult.None);
            };

            alert.Show();
            _semaphore.Release();

            // Returns the task of the source pushed at the start of this call; one of the handlers
            // above completes it later.
            var tcs = _taskCompletionSources.Peek();
            return tcs.Task;
        }

        public void Hide()
        {
            if (alert != null && alert.IsShowing)
            {
                alert.Dismiss();
                // Dismissing through Hide completes the pending task with None.
                var taskCompletionSource = _taskCompletionSources.Pop();
                taskCompletionSource.TrySetResult(PopupResult.None);
                _semaphore.Release();
            }
        }

        public void ShowNotification(string text)
        {
            // A short toast on the application context, independent of the dialog stack.
            Android.Widget.Toast.MakeText(Application.Context, text, Android.Widget.ToastLength.Short).Show();
        }
    }
}
