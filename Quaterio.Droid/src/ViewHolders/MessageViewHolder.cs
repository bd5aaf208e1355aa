/*
 * Holds one chat message row for either speaker side, forwarding taps and long presses to the
 * adapter's callbacks with the row's position. A button asks the row's view model to translate its
 * text. Bind applies XML bindings from the layout resource to the current view model.
 */
using System;
using AndroidX.RecyclerView.Widget;
using Android.Views;
using Quaterio.Shared.ViewModel;
using Codon.UI.Data;
using Android.Widget;
using Quaterio.Droid.Views;

namespace Quaterio.Droid.ViewHolders
{
    public class MessageViewHolder : RecyclerView.ViewHolder
    {
        private readonly View _itemView;
        private readonly int _resource;
        private readonly ImageButton _translateButton;

        public TextView Message { get; private set; }
        public View BackGroundView { get; set; }
        public TextView Speaker { get; set; }
        public TriangleView Triangle { get; set; }
        public MessageViewModel VM { get; set; }

        public MessageViewHolder(View itemView, Action<int> clickAction, Action<int> longClickAction, bool isYouSide, int resource) : base(itemView)
        {
            // Both sides use one holder class; isYouSide only selects which set of view ids the
            // layout provides, so the layout must contain the matching ids.
            if(isYouSide)
            {
                Message = itemView.FindViewById<TextView>(Resource.Id.translateItemYou);
                BackGroundView = itemView.FindViewById<View>(Resource.Id.translateItemYouArea);
                Speaker = itemView.FindViewById<TextView>(Resource.Id.translateItemYouSpeaker);
                Triangle = itemView.FindViewById<TriangleView>(Resource.Id.translateTriangleYou);
                _translateButton = itemView.FindViewById<ImageButton>(Resource.Id.translateITemYouTranslate);
            }
            else
            {
                Message = itemView.FindViewById<TextView>(Resource.Id.translateItemJapanese);
                BackGroundView = itemView.FindViewById<View>(Resource.Id.translateItemJapaneseArea);
                Speaker = itemView.FindViewById<TextView>(Resource.Id.translateItemJapaneseSpeaker);
                Triangle = itemView.FindViewById<TriangleView>(Resource.Id.translateTriangleJapanese);
                _translateButton = itemView.FindViewById<ImageButton>(Resource.Id.translateITemJapaneseTranslate);
            }

            // LayoutPosition is read when the event fires, so the callback gets the row's current
            // position even after the holder is recycled or moved.
            itemView.Click += (sender, e) => clickAction(LayoutPosition);
            itemView.LongClick += ((sender, e) => 
            {
                longClickAction(LayoutPosition);

                // Leaving Handled false reports the long press as not consumed, so Android's
                // default handling continues.
                e.Handled = false;
            });

            // The message text view gets its own listener so a long press landing on the text
            // still reaches the callback.
            Message.LongClick += ((sender, e) => 
            {
                longClickAction(LayoutPosition);

                e.Handled = false;
            });

            _itemView = itemView;
            _resource = resource;

            _translateButton.Click += (sender, e) => 
            {
                // VM is read at click time, so the button acts on whichever view model was bound
                // last.
                VM.TranslateText();
            };
        }

        public void Bind()
        {
            XmlBindingApplicator bindingApplicator = new XmlBindingApplicator();
            bindingApplicator.ApplyBindings(_itemView, VM, _resource);
        }
    }
}
