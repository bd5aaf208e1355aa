using Android.Speech.Tts;
using Quaterio.Droid.Messages;
using GalaSoft.MvvmLight.Messaging;

namespace Quaterio.Droid.Tools
{
    /// <summary>
    /// A screen that can speak: TextToSpeechService hands the current activity to the engine as its
    /// init listener, and waits for the ActivityTtsOnInitMessage sent from here.
    /// </summary>
    public class TextToSpeechBaseActivity : BaseActivity, TextToSpeech.IOnInitListener
    {
        public void OnInit(OperationResult status)
        {
            Messenger.Default.Send(new ActivityTtsOnInitMessage(status));
        }
    }
}
