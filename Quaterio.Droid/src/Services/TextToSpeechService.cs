/*
 * Speaks text aloud in English through Android's TextToSpeech engine. ReadText keeps the text and
 * builds a new engine with the current activity as its init listener. The engine's ready signal
 * reaches OnInit as a messenger message. OnInit then sets the language and speaks or, if English
 * data is missing, opens the system installer. Handlers are unregistered after each init, so one
 * engine's signal is handled once. The returned task completes right away, before any speech.
 */
using System.Threading.Tasks;
using Quaterio.Shared.Services;
using Android.Speech.Tts;
using Android.Content;
using Android.OS;
using Java.Util;
using GalaSoft.MvvmLight.Messaging;
using Java.Lang;
using Quaterio.Droid.Activities;
using Quaterio.Droid.Messages;
using Application = Android.App.Application;

namespace Quaterio.Droid.Services
{
    public class TextToSpeechService : ITextToSpeechService
    {
        private TextToSpeech textToSpeech;
        private Locale lang;
        private string _text;

        private void OnActivityResult(ActivityResultMessage message)
        {
        }

        private void InstallLanguage()
        {
            var installIntent = new Intent();
            installIntent.SetAction(TextToSpeech.Engine.ActionInstallTtsData);
            AndroidApp.Instance.CurrentActivity.StartActivity(installIntent);
        }

        private bool CheckLocaleInstalled(Locale locale)
        {
            var res = textToSpeech.IsLanguageAvailable(locale);

            // Language, country or variant availability all count. Missing data or an unsupported
            // language returns false.
            if (res == LanguageAvailableResult.Available || res == LanguageAvailableResult.CountryAvailable ||
                res == LanguageAvailableResult.CountryVarAvailable)
            {
                return true;
            }

            return false;
        }

        public void OnInit(ActivityTtsOnInitMessage message)
        {
            if (message.Status == OperationResult.Success)
            {
                lang = Locale.English;

                if (CheckLocaleInstalled(lang))
                {
                    textToSpeech.SetLanguage(lang);

                    // API 21 added the Speak overload that takes a Bundle and an utterance id;
                    // older versions use the HashMap overload.
                    if (Android.OS.Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop)
                    {
                        // Flush drops anything still queued, so only the latest text is heard.
                        textToSpeech.Speak(_text, QueueMode.Flush, null, null);
                    }
                    else
                    {
                        textToSpeech.Speak(_text, QueueMode.Flush, null);
                    }
                }
                else
                {
                    InstallLanguage();
                }
            }

            // Runs whether or not the engine initialised, so a failed start does not leave
            // handlers registered.
            Cleanup();
        }

        private void Init()
        {
            // The previous call's engine is released before a new one is made.
            textToSpeech?.Shutdown();
            var onInitListener = AndroidApp.Instance.CurrentActivity as TextToSpeech.IOnInitListener;
            // The engine is requested by package name. The cast yields null if the current
            // activity does not implement IOnInitListener.
            textToSpeech = new TextToSpeech(AndroidApp.Instance.CurrentActivity, onInitListener, "com.google.android.tts");
            // 1 is the normal pitch and speech rate.
            textToSpeech.SetPitch(1);
            textToSpeech.SetSpeechRate(1);


            Messenger.Default.Register<ActivityTtsOnInitMessage>(this, (msg) => OnInit(msg));
            Messenger.Default.Register<ActivityResultMessage>(this, (msg) => OnActivityResult(msg));
        }

        public Task ReadText(string text, object mediaPlayer)
        {
            // Null or empty text returns without creating an engine.
            if (string.IsNullOrEmpty(text)) return Task.CompletedTask;

            _text = text;

            // Creates a new engine on each call (Init shuts the previous one down); _text must be set
            // first because OnInit reads it.
            Init();

            return Task.CompletedTask;
        }

        private void Cleanup()
        {
            Messenger.Default.Unregister<ActivityTtsOnInitMessage>(this);
            Messenger.Default.Unregister<ActivityResultMessage>(this);
        }
    }
}
