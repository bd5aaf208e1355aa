/*
 * Wraps a text-to-speech OperationResult status in a messenger message so it can be published to
 * subscribers.
 */
using Android.Speech.Tts;
using GalaSoft.MvvmLight.Messaging;

namespace Quaterio.Droid.Messages
{
    public class ActivityTtsOnInitMessage : MessageBase
    {
        public OperationResult Status { get; }

        public ActivityTtsOnInitMessage(OperationResult status)
        {
            Status = status;
        }
    }
}
