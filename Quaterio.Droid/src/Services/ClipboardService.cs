/*
 * Places the given string on the system clipboard as a plain-text clip, reached through the
 * application context.
 */
using Android.App;
using Android.Content;
using Quaterio.Shared.Services;

namespace Quaterio.Droid.Services
{
    /// <summary>
    /// Puts plain text on the system clipboard.
    /// </summary>
    public class ClipboardService : IClipboardService
    {
        public void CopyText(string text)
        {
            var clipboard = (ClipboardManager)Application.Context.GetSystemService(Context.ClipboardService);
            // Setting PrimaryClip replaces the current clipboard content; "text" is only the
            // clip's label.
            clipboard.PrimaryClip = ClipData.NewPlainText("text", text);
        }
    }
}
