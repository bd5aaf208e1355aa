/*
 * Turns an alarm broadcast into a notification that opens a page when tapped. The title, message
 * and optional launch deep link come from the intent's extras. A deep link selects the activity
 * and passes its first parameter along; without one, MainActivity opens.
 */
using Android.Content;
using Android.Graphics;
using AndroidX.Core.App;
using Java.Lang;
using Android.App;
using Android.Media;
using Quaterio.Droid.Services;
using Quaterio.Droid.Activities;
using Quaterio.Shared.Navigation;

namespace Quaterio.Droid.Tools
{
    [BroadcastReceiver]
    public class AlarmReceiver : BroadcastReceiver
    {
        public override void OnReceive(Context context, Intent intent)
        {
            var message = intent.GetStringExtra(Extras.Message);
            var title = intent.GetStringExtra(Extras.Title);
            var launch = intent.GetStringExtra(Extras.Launch);
            var id = intent.GetIntExtra(Extras.Id, 0);

            Intent resultIntent = null;

            if(!string.IsNullOrEmpty(launch))
            {
                var parser = Shared.Tools.DeepLinkParser.Create(launch);
                var pageKey = Pages.GetPageFromArgument(parser.Root);
                // The indexer throws KeyNotFoundException if the link's root maps to a page key
                // with no registered activity.
                var type = Pages.PageKeys[pageKey];

                resultIntent = new Intent(context, type);
                resultIntent.PutExtra(Extras.Launch, parser.FirstParameter);
            }
            else
            {
                resultIntent = new Intent(context, typeof(MainActivity));
            }
            
            // ClearTop makes Android finish activities above an existing instance of the target
            // instead of stacking a duplicate.
            resultIntent.AddFlags(ActivityFlags.ClearTop);

            // With request code 0 and CancelCurrent, any matching earlier pending intent is
            // cancelled and replaced, so only the newest tap target stays valid.
            var pendingIntent = PendingIntent.GetActivity(context, 0, resultIntent, 
                PendingIntentFlags.CancelCurrent);

            // SetChannelId below overrides the empty channel id given to the builder.
            Notification notification = new NotificationCompat.Builder(
                context, "")
                .SetContentIntent(pendingIntent)
                .SetContentTitle(title)
                .SetContentText(message)
                .SetTicker(message)
                .SetAutoCancel(true)
                .SetSound(RingtoneManager.GetDefaultUri(RingtoneType.Notification))
                .SetVibrate(new long[]{ 0, 100, 1000 })
                .SetChannelId(NotificationService.DEFAULT_CHANNEL_ID)
                .SetSmallIcon(Resource.Mipmap.ic_launcher)
                .SetWhen(JavaSystem.CurrentTimeMillis())
                .Build();

            var notificationManager = NotificationManagerCompat.From(context);
            // Notification id 0 is fixed, so each alarm replaces the previous notification instead
            // of adding another.
            notificationManager.Notify(0, notification);
        }
    }
}
