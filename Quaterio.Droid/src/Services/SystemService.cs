/*
 * Carries out platform actions for shared code through Android intents: opening the Play Store
 * listing, launching URIs in another app after optional user approval, composing mail, and reading
 * the accent color from resources. Launch asks the external-link service for approval before
 * starting the intent unless told not to. LaunchKnown sends the two store activities to the Play
 * Store helper. Every activity here starts from the application context, so each intent carries
 * the new-task flag that Android requires outside an activity.
 */
using System;
using System.Drawing;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Net;
using AndroidX.Core.Content;
using Quaterio.Shared.Model;
using Quaterio.Shared.Services;
using Splat;

namespace Quaterio.Droid.Services
{
    public class SystemService : ISystemService
    {
        private readonly IExternalLinkVisitService _externalLinkVisitService;

        public string GetStore()
        {
            // Reports Google Play as the store for analytics.
            return Analytics.Actions.Store.GooglePlay;
        }

        public SystemService(
            IExternalLinkVisitService externalLinkVisitService)
        {
            _externalLinkVisitService = externalLinkVisitService;
        }

        public async Task LaunchKnown(SystemActivity activity)
        {
            string uri = null;

            // Only the store pages are handled; the other activities launch nothing.
            switch (activity)
            {
                case SystemActivity.StoreReviewApp:
                    OpenPlayStore();
                    break;
                        
                case SystemActivity.StorePage:
                    OpenPlayStore();
                    break;
            }

            if (uri != null)
            {
                await Launch(uri, false);
            }
        }

        void OpenPlayStore()
        {
            // The market: scheme opens the Play Store app directly; when no app can handle it,
            // StartActivity throws ActivityNotFoundException and the web listing is opened
            // instead.
            Android.Net.Uri uri = Android.Net.Uri.Parse("market://details?id=" + Application.Context.PackageName);
            Intent intent = new Intent(Intent.ActionView, uri);
            // Each call starts the store in a new task that is not kept in the history once the
            // user leaves it.
            intent.AddFlags(ActivityFlags.NoHistory | ActivityFlags.NewTask | ActivityFlags.NewDocument | ActivityFlags.MultipleTask);
            try
            {
                Application.Context.StartActivity(intent);
            }
            catch (ActivityNotFoundException e)
            {
                Application.Context.StartActivity(new Intent(Intent.ActionView,
                        Android.Net.Uri.Parse("http://play.google.com/store/apps/details?id=" + Application.Context.PackageName)).AddFlags(ActivityFlags.NewTask));
            }
        }

        public async Task Launch(string uri, bool getUserApprovalForVisitingExternalLink = true)
        {
            // A null URI returns before any approval popup appears.
            if (uri == null)
                return;

            var hasUserApproved = true;

            // Approval starts as true, so passing false opens the link without asking.
            if (getUserApprovalForVisitingExternalLink)
                hasUserApproved = await _externalLinkVisitService.GetUserApprovalForVisitingExternalLink();

            if (hasUserApproved)
            {
                // Parse does not validate the string; if no installed app can handle the URI,
                // StartActivity throws to the caller.
                var uriToLaunch = Android.Net.Uri.Parse(uri);
                Intent browserIntent = new Intent(Intent.ActionView, uriToLaunch);
                browserIntent.AddFlags(ActivityFlags.NewTask | ActivityFlags.MultipleTask);
                Application.Context.StartActivity(browserIntent);
            }
        }       

        public Task SendMail(MailMessage message)
        {
            // ACTION_SENDTO with a bare mailto: URI limits the handlers to email apps; the
            // recipient, subject and body travel as extras.
            var intent = new Intent(Intent.ActionSendto, Android.Net.Uri.Parse("mailto:"));
            intent.AddFlags(ActivityFlags.NewTask);
            intent.PutExtra(Intent.ExtraEmail, new string[] { message.RecipientAddress });
            intent.PutExtra(Intent.ExtraSubject, message.Subject);
            intent.PutExtra(Intent.ExtraText, message.Body);
            Application.Context.StartActivity(intent);

            // Completes as soon as the intent is started, not when any mail is sent.
            return Task.CompletedTask;
        }

        public System.Drawing.Color GetSystemAccentColor()
        {
            // ContextCompat.GetColor resolves the accent resource to an ARGB int, which is wrapped
            // as an Android color and then converted to System.Drawing.Color.
            var nativeColor = new Android.Graphics.Color(ContextCompat.GetColor(Application.Context, Resource.Color.colorAccent));
            return nativeColor.FromNative();
        }

        public MailMessage GetContactMailMessage()
        {
            // Fixed feedback message that the rating prompt sends when the user agrees to rate.
            return new MailMessage
            {
                RecipientName = "Jordan Miller",
                RecipientAddress = "jordan.miller@mail.example",
                Subject = "Quaterio feedback",
                Body = "Hi Jordan, I really like your app! ;)"
            };
        }
    }
}
