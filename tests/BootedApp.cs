using System;
using Android.Host;
using GalaSoft.MvvmLight.Ioc;
using Quaterio.Droid;
using Quaterio.Droid.Activities;
using Quaterio.Shared.Services;

namespace Quaterio.Tests
{
    /// <summary>
    /// The app as the start program boots it (AndroidApp, the launcher, the main screen), once per process
    /// and shared by the booted-app test classes; the server fixture has set QUATERIO_SERVER before the boot.
    /// </summary>
    public static class BootedApp
    {
        private static readonly Lazy<AndroidHost> Booted = new Lazy<AndroidHost>(() =>
        {
            // Other tests may have put stand-in services there; the app registers its own.
            SimpleIoc.Default.Reset();
            var booted = AndroidHost.Boot(typeof(AndroidApp).Assembly);
            booted.WaitFor(() => booted.CurrentActivity is MainActivity);
            return booted;
        });

        /// <summary>The booted app, brought back to the main screen's first tab.</summary>
        public static AndroidHost OnMainScreen()
        {
            var host = Booted.Value;
            for (var i = 0; i < 5 && !(host.CurrentActivity is MainActivity); i++)
                host.Back();
            host.Item("pager", 0);
            // The rating prompt of the eighth lesson open would come up in the middle of whichever test
            // opens it: the user has answered it "Not now" (RatingService); set again as deleting all
            // offline content clears every setting.
            SimpleIoc.Default.GetInstance<ISettingsService>().Save("reviewDisabled", true, TimeSpan.FromDays(14)).Wait();
            return host;
        }

        /// <summary>
        /// Opens a lesson as a free user does: the third open offers an ad first; Buy Pro and back leave the next opens free.
        /// Then waits for the page to finish loading, as its cache reads may pause longer than a settled step.
        /// </summary>
        public static void OpenLesson(this AndroidHost host, Type page, Action open)
        {
            open();
            if (host.CurrentActivity.GetType() != page)
            {
                host.PressDialogButton(2);
                host.Back();
                open();
            }
            host.WaitFor(() => !host.ScreenText().Contains("(busy)"));
            host.Settle();
        }

        /// <summary>Opens the first dialogue of the first group, "At the Coffee Shop", from the main screen.</summary>
        public static void OpenFirstLesson(this AndroidHost host)
        {
            host.Item("pager", 1);
            host.Item("interviews_list", 0);
            host.OpenLesson(typeof(DialogueActivity), () => host.Item("group_dialogues", 0));
        }
    }
}
