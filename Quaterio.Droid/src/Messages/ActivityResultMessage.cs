/*
 * Immutable MVVM Light message carrying an activity result's request code, result code and
 * returned intent, so subscribers can react to it through the messenger.
 */
using Android.App;
using GalaSoft.MvvmLight.Messaging;

namespace Quaterio.Droid.Messages
{
	public class ActivityResultMessage : MessageBase
    {
        public int RequestCode { get; }
        public Result ResultCode { get; }
        public Android.Content.Intent Data { get; }

        public ActivityResultMessage(int requestCode, Result resultCode, Android.Content.Intent data)
        {
            RequestCode = requestCode;
            ResultCode = resultCode;
            Data = data;
        }
    }
}
