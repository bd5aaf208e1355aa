// Stands in for Mono.Android's Android.Text (+ .Method, .Style, .Util, .Format): spanned text, Html,
// link movement (the console's `link ID N` taps a link), linkify masks and the 24-hour clock setting.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Android.Content;
using Android.Text.Style;
using Android.Widget;
using Java.Lang;

namespace Android.Text
{
    public interface ISpanned : ICharSequence
    {
    }

    public interface ISpannable : ISpanned
    {
    }

    public enum SpanTypes
    {
        ExclusiveExclusive = 33,
    }

    /// <summary>Text with the objects attached to ranges of it (only links are read back).</summary>
    public class SpannableStringBuilder : Java.Lang.Object, ISpannable
    {
        private readonly StringBuilder _text = new StringBuilder();

        internal List<Java.Lang.Object> Spans { get; } = new List<Java.Lang.Object>();

        public int Length() => _text.Length;

        public SpannableStringBuilder Append(string text)
        {
            _text.Append(text);
            return this;
        }

        public SpannableStringBuilder Append(string text, int start, int end)
        {
            _text.Append(text, start, end - start);
            return this;
        }

        public void SetSpan(Java.Lang.Object what, int start, int end, SpanTypes flags)
        {
            Spans.Add(what);
        }

        public override string ToString() => _text.ToString();
    }

    public enum FromHtmlOptions
    {
        ModeLegacy = 0,
    }

    public static class Html
    {
        /// <summary>Drops the tags (paragraphs and breaks become new lines) and keeps &lt;a href&gt; as links.</summary>
        public static ISpanned FromHtml(string source, FromHtmlOptions flags)
        {
            var result = new SpannableStringBuilder();
            source = Regex.Replace(source ?? "", @"\s+", " ");
            foreach (Match anchor in Regex.Matches(source, @"<a\s[^>]*href\s*=\s*[""']([^""']*)[""']", RegexOptions.IgnoreCase))
                result.SetSpan(new URLSpan(WebUtility.HtmlDecode(anchor.Groups[1].Value)), 0, 0, SpanTypes.ExclusiveExclusive);
            var text = Regex.Replace(source, @"<br\s*/?>", "\n", RegexOptions.IgnoreCase);
            text = Regex.Replace(text, @"</(p|div|h\d)>", "\n\n", RegexOptions.IgnoreCase);
            text = Regex.Replace(text, @"<li[^>]*>", "\n• ", RegexOptions.IgnoreCase);
            text = Regex.Replace(text, "<[^>]+>", "");
            result.Append(WebUtility.HtmlDecode(text).Trim());
            return result;
        }
    }

    public sealed class TextChangedEventArgs : EventArgs
    {
        public TextChangedEventArgs(ICharSequence text, int start, int before, int after)
        {
            Text = text;
        }

        public ICharSequence Text { get; }
    }
}

namespace Android.Text.Method
{
    public interface IMovementMethod
    {
    }

    /// <summary>
    /// Makes links in a text view tappable. The host calls <see cref="OnLinkClicked"/> when the console
    /// taps a link (`link ID N`); a subclass may override it to handle the link itself.
    /// </summary>
    public class LinkMovementMethod : Java.Lang.Object, IMovementMethod
    {
        public static LinkMovementMethod Instance { get; } = new LinkMovementMethod();

        /// <summary>Opens the link as Android's URL span does: an ACTION_VIEW intent.</summary>
        public virtual bool OnLinkClicked(TextView widget, string url)
        {
            widget.Context.StartActivity(new Intent(Intent.ActionView, Android.Net.Uri.Parse(url)));
            return true;
        }
    }
}

namespace Android.Text.Style
{
    public class ImageSpan : Java.Lang.Object
    {
        public ImageSpan(Context context, int resourceId)
        {
        }
    }

    public class URLSpan : Java.Lang.Object
    {
        public URLSpan(string url)
        {
            URL = url;
        }

        public string URL { get; }
    }
}

namespace Android.Text.Util
{
    [Flags]
    public enum MatchOptions
    {
        WebUrls = 1,
        EmailAddresses = 2,
        PhoneNumbers = 4,
        MapAddresses = 8,
        All = 15,
    }

    public static class Linkify
    {
        private static readonly Regex Web = new Regex(@"\b([a-z][a-z0-9+.-]*://\S+|www\.\S+)", RegexOptions.IgnoreCase);
        private static readonly Regex Mail = new Regex(@"\b[\w.+-]+@[\w-]+\.[\w.-]+\b");

        /// <summary>Marks the text view's plain-text web addresses and e-mail addresses as links.</summary>
        public static bool AddLinks(TextView text, MatchOptions mask)
        {
            text.AutoLinks = mask;
            return Find(text).Any();
        }

        internal static IEnumerable<string> Find(TextView view)
        {
            if (view.TextFormatted is SpannableStringBuilder spanned)
                foreach (var span in spanned.Spans.OfType<URLSpan>())
                    yield return span.URL;
            var text = view.Text;
            if ((view.AutoLinks & MatchOptions.WebUrls) != 0)
                foreach (Match match in Web.Matches(text))
                    yield return match.Value;
            if ((view.AutoLinks & MatchOptions.EmailAddresses) != 0)
                foreach (Match match in Mail.Matches(text))
                    yield return "mailto:" + match.Value;
        }
    }
}

namespace Android.Text.Format
{
    public static class DateFormat
    {
        public static bool Is24HourFormat(Context context) => true;
    }
}
