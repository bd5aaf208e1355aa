// Stands in for the smaller Mono.Android namespaces the app and the binding name: Android.Net,
// Android.Media, Android.Speech (+ .Tts: speaking prints), Android.Util, Android.Webkit, and the
// framework ids in Android.Resource. Android.Appwidget, Android.Provider, Android.Telephony and
// Android.Media.Session hold only a type each, for the binding's `using` lines and parameter types.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Host;
using Android.OS;
using Android.Util;
using Android.Views;
using Java.Util;

namespace Android
{
    public sealed class Resource
    {
        public sealed class Attribute
        {
            public const int StateEnabled = 16842910;
            public const int StateChecked = 16842912;
            public const int StatePressed = 16842919;
        }

        public sealed class Id
        {
            public const int Home = 16908332;
            public const int Content = 16908290;
            public const int Text1 = 16908308;
        }

        public sealed class Layout
        {
            public const int SimpleSpinnerItem = 17367048;
            public const int SimpleSpinnerDropDownItem = 17367049;
        }
    }
}

namespace Android.Net
{
    public sealed class Uri : Java.Lang.Object
    {
        private readonly string _text;

        private Uri(string text)
        {
            _text = text;
        }

        public static Uri Parse(string uriString) => new Uri(uriString);

        public string Scheme
        {
            get
            {
                var colon = _text.IndexOf(':');
                return colon > 0 ? _text.Substring(0, colon) : null;
            }
        }

        public override string ToString() => _text;
    }

    public sealed class NetworkInfo : Java.Lang.Object
    {
        internal NetworkInfo()
        {
        }

        /// <summary>
        /// Always true in this stub, whereas Android reports whether the active network is actually
        /// connected.
        /// </summary>
        public bool IsConnected => true;
    }

    public sealed class ConnectivityManager : Java.Lang.Object
    {
        internal ConnectivityManager()
        {
        }

        /// <summary>
        /// Never null in this stub, unlike Android, which gives null when no default network is
        /// active.
        /// </summary>
        public NetworkInfo ActiveNetworkInfo { get; } = new NetworkInfo();
    }
}

namespace Android.Media
{
    public enum RingtoneType
    {
        Notification = 2,
    }

    public static class RingtoneManager
    {
        public static Android.Net.Uri GetDefaultUri(RingtoneType type) => Android.Net.Uri.Parse("content://settings/system/notification_sound");
    }

    public abstract class MediaDataSource : Java.Lang.Object
    {
        public abstract long Size { get; }

        public abstract int ReadAt(long position, byte[] buffer, int offset, int size);

        public abstract void Close();
    }

    public sealed class MediaRouter : Java.Lang.Object
    {
        private MediaRouter()
        {
        }
    }
}

namespace Android.Media.Session
{
    public sealed class MediaSession : Java.Lang.Object
    {
        private MediaSession()
        {
        }
    }
}

namespace Android.Speech
{
    /// <summary>The recognizer intent; the host hands back the text given with the console's `say TEXT`.</summary>
    public static class RecognizerIntent
    {
        public const string ActionRecognizeSpeech = "android.speech.action.RECOGNIZE_SPEECH";
        public const string ExtraLanguageModel = "android.speech.extra.LANGUAGE_MODEL";
        public const string LanguageModelFreeForm = "free_form";
        public const string ExtraPrompt = "android.speech.extra.PROMPT";
        public const string ExtraMaxResults = "android.speech.extra.MAX_RESULTS";
        public const string ExtraLanguagePreference = "android.speech.extra.LANGUAGE_PREFERENCE";
        public const string ExtraLanguage = "android.speech.extra.LANGUAGE";
        public const string ExtraConfidenceScores = "android.speech.extra.CONFIDENCE_SCORES";
        public const string ExtraResults = "android.speech.extra.RESULTS";
    }
}

namespace Android.Speech.Tts
{
    public enum OperationResult
    {
        Success = 0,
        Error = -1,
    }

    public enum LanguageAvailableResult
    {
        Available = 0,
        CountryAvailable = 1,
        CountryVarAvailable = 2,
    }

    public enum QueueMode
    {
        Flush = 0,
    }

    /// <summary>A text-to-speech engine that prints what it would say; it reports ready after the current work.</summary>
    public class TextToSpeech : Java.Lang.Object
    {
        public TextToSpeech(Context context, IOnInitListener listener, string engine)
        {
            // Every listener is told Success and the engine argument is ignored, while Android
            // reports Error when the engine fails to bind.
            if (listener != null)
                AndroidHost.Instance.Post(() => listener.OnInit(OperationResult.Success));
        }

        public TextToSpeech(Context context, IOnInitListener listener) : this(context, listener, null)
        {
        }

        /// <summary>
        /// Every locale counts as available here, whereas Android can answer that the language data
        /// is missing or the language is not supported.
        /// </summary>
        public LanguageAvailableResult IsLanguageAvailable(Locale loc) => LanguageAvailableResult.Available;

        public LanguageAvailableResult SetLanguage(Locale loc) => LanguageAvailableResult.Available;

        public OperationResult SetPitch(float pitch) => OperationResult.Success;

        public OperationResult SetSpeechRate(float speechRate) => OperationResult.Success;

        public OperationResult Speak(string text, QueueMode queueMode, Bundle parameters, string utteranceId)
        {
            if (_shutDown)
                return OperationResult.Error;
            // The queue mode and parameters are ignored and the text is reported at once, where
            // Android speaks it through its utterance queue.
            AndroidHost.Instance.Report("speak", text);
            return OperationResult.Success;
        }

        public OperationResult Speak(string text, QueueMode queueMode, IDictionary<string, string> parameters)
        {
            return Speak(text, queueMode, null, null);
        }

        private bool _shutDown;

        /// <summary>Releases the engine: it says nothing more.</summary>
        public void Shutdown()
        {
            _shutDown = true;
        }

        public static class Engine
        {
            public const string ActionInstallTtsData = "android.speech.tts.engine.INSTALL_TTS_DATA";
        }

        public interface IOnInitListener
        {
            void OnInit(OperationResult status);
        }
    }
}

namespace Android.Util
{
    /// <summary>The attributes of one layout element.</summary>
    public interface IAttributeSet
    {
        string GetAttributeValue(string namespaceUri, string name);
    }

    public sealed class DisplayMetrics : Java.Lang.Object
    {
        /// <summary>
        /// Fixed sizes in this stub, whereas Android's values come from the device display.
        /// </summary>
        public int WidthPixels => 1080;

        public int HeightPixels => 2280;

        public float Xdpi => 420;

        public float Ydpi => 420;
    }
}

namespace Android.Webkit
{
    /// <summary>A web view that reports the pages it is asked to load.</summary>
    public class WebView : ViewGroup
    {
        public WebView(Context context) : base(context)
        {
        }

        public WebView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public void LoadUrl(string url)
        {
            AndroidHost.Instance.Report("web", url);
        }
    }
}

namespace Android.Appwidget
{
    public sealed class AppWidgetManager : Java.Lang.Object
    {
        private AppWidgetManager()
        {
        }
    }
}

namespace Android.Provider
{
    public static class Settings
    {
    }
}

namespace Android.Telephony
{
    public sealed class TelephonyManager : Java.Lang.Object
    {
        private TelephonyManager()
        {
        }
    }
}
