/*
 * Runs code on Android's main thread by posting it to a Handler on the main looper. Run and
 * RunAsync(Action) return as soon as the action is queued, not after it runs. RunAsync<T> instead
 * returns a task that completes with the function's value or its exception.
 */
using System;
using Android.OS;
using Quaterio.Shared.Services;
using Plugin.CurrentActivity;
using System.Threading.Tasks;
using Application = Android.App.Application;
using Runnable = Java.Lang.Runnable;

namespace Quaterio.Droid.Services
{
    public class UICaller : IUICaller
    {
        public void Run(Action action)
        {
            using (var h = new Handler(Looper.MainLooper))
            {
                h.Post(() => action?.Invoke());
            }
        }

        public async Task RunAsync(Action action)
        {

            Run(action);
        }

        /// <summary>
        /// Completes with the function's result once it has run on the main thread.
        /// </summary>
        public Task<T> RunAsync<T>(Func<T> function)
        {
            var taskCompletionSource = new TaskCompletionSource<T>();
            Run(() =>
            {
                try
                {
                    taskCompletionSource.SetResult(function());
                }
                catch (Exception e)
                {
                    taskCompletionSource.SetException(e);
                }
            });
            return taskCompletionSource.Task;
        }
    }
}
