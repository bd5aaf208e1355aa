/*
 * Runs Android's speech recognizer for free dictation or to check how the user pronounces a given
 * expression, limited to pro buyers or users with free tries left. Dictate and Recognize first
 * pass CheckProVersion. SetupRecognition then subscribes to ActivityResultMessage and starts the
 * recognizer activity with a request code. The returned task completes only when OnActivityResult
 * receives the message and sets the result. _taskCompletionSource and _expression are shared
 * across these steps, so a new call replaces the pending ones. In recognition mode the outcome is
 * shown in a popup that can start another attempt.
 */
using Android.App;
using Android.Content;
using Android.Speech;
using Quaterio.Shared.Navigation;
using Quaterio.Shared.Services;
using System;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Java.Util;
using Quaterio.Droid.Messages;
using GalaSoft.MvvmLight.Messaging;
using Quaterio.Shared.Tools;
using Quaterio.Shared.Strings;
using Quaterio.Shared.Messages;
using Quaterio.Shared.ViewModel;
using Quaterio.Droid.Activities;
using I18NPortable;
using Application = Android.App.Application;

namespace Quaterio.Droid.Services
{
    public class SpeechRecognizerService : ISpeechRecognizerService
    {
        private readonly IPopupService _dialogService;
        private readonly ISettingsService _settings;
        private readonly INavigationServiceEx _navigationService;
        private readonly IPurchaseService _purchaseService;
        private readonly IGAnalyticsService _gAnalytics;
        private const int VOICE_DICTATION = 10;
        private const int VOICE_RECOGNITION = 11;
        /// <summary>
        /// Completed by OnActivityResult and replaced by each SetupRecognition call.
        /// </summary>
        private TaskCompletionSource<string> _taskCompletionSource;
        private bool _isProLicense;
        private int _freeVocabPronunciationCountLeft;
        /// <summary>
        /// The expression being practised: set by Recognize, read when the result arrives, then
        /// cleared.
        /// </summary>
        private string _expression;

        public SpeechRecognizerService(ISettingsService settings, INavigationServiceEx navigationService, IPopupService dialogService, IPurchaseService purchaseService, IGAnalyticsService gAnalytics)
        {
            _settings = settings;
            _navigationService = navigationService;
            _dialogService = dialogService;
            _purchaseService = purchaseService;
            _gAnalytics = gAnalytics;
        }

        public async Task<string> Dictate()
        {
            var canContinue = await CheckProVersion();

            if (canContinue)
            {
                var dictateTask = await SetupRecognition(VOICE_DICTATION, Application.Context.GetString(Resource.String.ProgressSpeakNow));
                return dictateTask;
            }

            return null;
        }

        public async Task Recognize(string expression)
        {
            _expression = expression;
            var canContinue = await CheckProVersion();

            if (canContinue)
            {
                // The awaited task finishes only after OnActivityResult, including any "Again"
                // attempts chained from its popup.
                await SetupRecognition(VOICE_RECOGNITION,
                    Application.Context.GetString(Resource.String.ProgressSay) + " " + expression);
            }
        }

        private async Task<bool> CheckProVersion()
        {
            // Both values are reread on each call, so a purchase or a changed count takes effect
            // at once.
            _isProLicense = await _purchaseService.CheckProduct(_purchaseService.UpgradeToProProductKey);
            _freeVocabPronunciationCountLeft = await _settings.GetFreeVocabPronunciationCountLeft();

            // Each free call uses one try and saves the lower count, and the check below reads the
            // decremented value. With 3 left the count drops to 2 and recognition proceeds. With 1
            // left it drops to 0 and the purchase page opens instead. With 0 left nothing is
            // deducted and the purchase page opens.
            if (!_isProLicense && _freeVocabPronunciationCountLeft > 0)
            {
                _dialogService.ShowNotification("YouHaveNoFreeTriesLeft".Translate(_freeVocabPronunciationCountLeft));
                _gAnalytics.SendEvent("SpeechTest", "FREE", _freeVocabPronunciationCountLeft.ToString());
                _freeVocabPronunciationCountLeft--;
                await _settings.SetFreeVocabPronunciationCountLeft(_freeVocabPronunciationCountLeft);
                // Lets other parts of the app refresh the displayed count.
                Messenger.Default.Send(new FreeVocabPronunciationCountLeftChangedMessage());
            }
            else
            {
                _gAnalytics.SendEvent("SpeechTest", "PAID");
            }


            if (!_isProLicense && _freeVocabPronunciationCountLeft < 1)
            {
                _dialogService.ShowNotification(QuaterioStrings.YouAreOutOfFreeTriesPleaseBuyProVersion);
                _gAnalytics.SendEvent(Analytics.Events.PurchaseOpenedFrom, Analytics.Actions.PurchaseOpenedFrom.SpeechRecognizer);
                _navigationService.Navigate(Pages.Purchase, null);
                return false;
            }


            return true;
        }

        private Task<string> SetupRecognition(int identifier, string prompt)
        {
            if (!IsMicrophoneAvailable()) return null;

            _taskCompletionSource = new TaskCompletionSource<string>();
            // Subscribing before the activity starts ensures the result message is not missed; the
            // async handler runs without being awaited.
            Messenger.Default.Register<ActivityResultMessage>(this, (msg) => OnActivityResult(msg).FireAndForgetSafeAsync());

            var speech = new Intent(RecognizerIntent.ActionRecognizeSpeech);
            speech.PutExtra(RecognizerIntent.ExtraLanguageModel, RecognizerIntent.LanguageModelFreeForm);
            speech.PutExtra(RecognizerIntent.ExtraPrompt, prompt);
            // Values are in milliseconds: 1.5 s of silence ends input, and input is asked to last
            // at least 15 s.
            speech.PutExtra("android.speech.extras.SPEECH_INPUT_COMPLETE_SILENCE_LENGTH_MILLIS", 1500);
            speech.PutExtra("android.speech.extras.SPEECH_INPUT_POSSIBLY_COMPLETE_SILENCE_LENGTH_MILLIS", 1500);
            speech.PutExtra("android.speech.extras.SPEECH_INPUT_MINIMUM_LENGTH_MILLIS", 15000);
            // Only one result is requested, and OnActivityResult reads just the first one.
            speech.PutExtra(RecognizerIntent.ExtraMaxResults, 1);
            speech.PutExtra(RecognizerIntent.ExtraLanguagePreference, Java.Util.Locale.English);
            speech.PutExtra(RecognizerIntent.ExtraLanguage, "en-US");
            speech.PutExtra("android.speech.extra.EXTRA_ADDITIONAL_LANGUAGES", new string[] { "en" });
            speech.PutExtra(RecognizerIntent.ExtraConfidenceScores, true);

            // The request code comes back as RequestCode and decides whether the text is returned
            // directly or scored against _expression.
            AndroidApp.Instance.CurrentActivity.StartActivityForResult(speech, identifier);

            return _taskCompletionSource.Task;
        }

        private async Task OnActivityResult(ActivityResultMessage msg)
        {
            // Unsubscribing first lets a retry from the popup register again and keeps one result
            // from being handled twice.
            Messenger.Default.Unregister<ActivityResultMessage>(this);
            // "Again" below replaces _taskCompletionSource; this result completes the caller's.
            var taskCompletionSource = _taskCompletionSource;

            string resultText = null;

            if (msg.ResultCode == Result.Ok)
            {
                var speechResult = msg.Data.GetStringArrayListExtra(RecognizerIntent.ExtraResults).FirstOrDefault();
                float? confidence = msg.Data.GetFloatArrayExtra(RecognizerIntent.ExtraConfidenceScores)?.FirstOrDefault();

                if (msg.RequestCode == VOICE_DICTATION)
                {
                    if (speechResult != null)
                    {
                        resultText = speechResult;
                    }
                }

                else if (msg.RequestCode == VOICE_RECOGNITION)
                {
                    if (speechResult != null)
                    {
                        var result = new VoiceRecognitionResultViewModel();
                        // Trailing periods and all commas are removed before comparing, and case
                        // is ignored, so "good morning." matches "Good morning" exactly.
                        string speechResultTrimmed = speechResult.TrimEnd('.').Replace(",", string.Empty);

                        result.OriginalText = _expression;
                        result.ResultText = speechResultTrimmed;
                        result.Title = QuaterioStrings.TryAgain;

                        if (_expression.Equals(speechResultTrimmed, StringComparison.OrdinalIgnoreCase))
                        {
                            result.IsSuccessful = true;
                            result.IsExactMatch = true;
                            result.Title = QuaterioStrings.ExactMatch;
                        }
                        else
                        {
                            // A distance of 1 still counts as success; for example, "recieve"
                            // against "receive" is one transposition. Larger distances keep the
                            // TryAgain title.
                            var distance = _expression.DamerauLevenshteinDistance(speechResultTrimmed);

                            if (distance <= 1)
                            {
                                result.IsSuccessful = true;
                                result.Title = QuaterioStrings.AlmostMatch;
                            }
                        }

                        result.Confidence = GetConfidenceString(confidence);


                        // The secondary button ("Again") awaits a whole new attempt before this
                        // one completes.
                        var action = await _dialogService.ShowAsync(result, result.Title, QuaterioStrings.Ok, QuaterioStrings.Again);

                        switch (action)
                        {
                            case PopupResult.Secondary:
                                await Recognize(_expression);
                                break;
                        }

                        // Returned whether or not the text matched.
                        resultText = speechResultTrimmed;
                    }
                }
            }

            _expression = null;

            // Null is returned when the result code is not Ok or no text came back. TrySetResult
            // does not throw if the task was already completed.
            taskCompletionSource.TrySetResult(resultText);
        }

        private string GetConfidenceString(float? confidence)
        {
            // Bands on the first confidence score: below 0.4 is low, below 0.6 medium, below 0.9
            // high, otherwise confirmed, so 0.75 gives high. A missing score array gives none,
            // while an empty array yields 0 and so low.
            if (!confidence.HasValue) return Application.Context.GetString(Resource.String.ConfidenceNone);
            if (confidence < 0.4) return Application.Context.GetString(Resource.String.ConfidenceLow);
            if (confidence < 0.6) return Application.Context.GetString(Resource.String.ConfidenceMedium);
            if (confidence < 0.9) return Application.Context.GetString(Resource.String.ConfidenceHigh);

            return Application.Context.GetString(Resource.String.ConfidenceConfirmed);
        }

        private bool IsMicrophoneAvailable()
        {
            const string microphoneSystemFeature = Android.Content.PM.PackageManager.FeatureMicrophone;

            // On devices without the microphone feature, an error popup is shown and recognition
            // is not started.
            if (!Application.Context.PackageManager.HasSystemFeature(microphoneSystemFeature))
            {
                _dialogService.ShowAsync(QuaterioStrings.YouDontSeemToHaveAMicrophoneToRecordWith,
                    QuaterioStrings.MicrophoneError, QuaterioStrings.Ok);

                return false;
            }

            return true;
        }
    }
}
